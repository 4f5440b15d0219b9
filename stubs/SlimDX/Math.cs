// Stand-in for SlimDX (namespace SlimDX): the math types the game uses. Vector2, Vector3, Color4
// and Matrix do real arithmetic (Direct3D's left-handed, row-vector convention: v' = v * M).
// DataStream copies structs into a byte buffer. There is no SIMD, no other helpers, and nothing
// beyond the members the game calls.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace SlimDX
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public override string ToString() => $"X:{X} Y:{Y}";
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString() => $"X:{X} Y:{Y} Z:{Z}";
    }

    /// <summary>A colour as four floats in 0..1.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Color4
    {
        public float A;
        public float R;
        public float G;
        public float B;

        public Color4(System.Drawing.Color color)
        {
            A = color.A / 255f;
            R = color.R / 255f;
            G = color.G / 255f;
            B = color.B / 255f;
        }

        public static implicit operator Color4(System.Drawing.Color color) => new Color4(color);

        /// <summary>Packs the colour as 0xAARRGGBB.</summary>
        public int ToArgb()
        {
            uint a = ToByte(A), r = ToByte(R), g = ToByte(G), b = ToByte(B);
            return unchecked((int)((a << 24) | (r << 16) | (g << 8) | b));
        }

        private static uint ToByte(float value)
        {
            if (float.IsNaN(value) || value <= 0f) return 0;
            if (value >= 1f) return 255;
            return (uint)Math.Round(value * 255f);
        }

        public override string ToString() => $"A:{A} R:{R} G:{G} B:{B}";
    }

    /// <summary>A 4x4 matrix; vectors are rows and are multiplied on the left (v * M).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Matrix
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public static Matrix Identity
        {
            get
            {
                Matrix m = new Matrix();
                m.M11 = m.M22 = m.M33 = m.M44 = 1f;
                return m;
            }
        }

        public static Matrix Translation(float x, float y, float z)
        {
            Matrix m = Identity;
            m.M41 = x;
            m.M42 = y;
            m.M43 = z;
            return m;
        }

        public static Matrix Scaling(float x, float y, float z)
        {
            Matrix m = Identity;
            m.M11 = x;
            m.M22 = y;
            m.M33 = z;
            return m;
        }

        /// <summary>Rotation about the Z axis by <paramref name="angle"/> radians.</summary>
        public static Matrix RotationZ(float angle)
        {
            float c = (float)Math.Cos(angle);
            float s = (float)Math.Sin(angle);
            Matrix m = Identity;
            m.M11 = c;
            m.M12 = s;
            m.M21 = -s;
            m.M22 = c;
            return m;
        }

        /// <summary>Rotation about an arbitrary axis (normalized here) by <paramref name="angle"/> radians.</summary>
        public static Matrix RotationAxis(Vector3 axis, float angle)
        {
            Vector3 n = Normalize(axis);
            float x = n.X, y = n.Y, z = n.Z;
            float c = (float)Math.Cos(angle);
            float s = (float)Math.Sin(angle);
            float t = 1f - c;
            Matrix m = Identity;
            m.M11 = x * x * t + c;
            m.M12 = x * y * t + z * s;
            m.M13 = x * z * t - y * s;
            m.M21 = x * y * t - z * s;
            m.M22 = y * y * t + c;
            m.M23 = y * z * t + x * s;
            m.M31 = x * z * t + y * s;
            m.M32 = y * z * t - x * s;
            m.M33 = z * z * t + c;
            return m;
        }

        /// <summary>Left-handed view matrix looking from <paramref name="eye"/> at <paramref name="target"/>.</summary>
        public static Matrix LookAtLH(Vector3 eye, Vector3 target, Vector3 up)
        {
            Vector3 zAxis = Normalize(Subtract(target, eye));
            Vector3 xAxis = Normalize(Cross(up, zAxis));
            Vector3 yAxis = Cross(zAxis, xAxis);
            Matrix m = Identity;
            m.M11 = xAxis.X; m.M12 = yAxis.X; m.M13 = zAxis.X;
            m.M21 = xAxis.Y; m.M22 = yAxis.Y; m.M23 = zAxis.Y;
            m.M31 = xAxis.Z; m.M32 = yAxis.Z; m.M33 = zAxis.Z;
            m.M41 = -Dot(xAxis, eye);
            m.M42 = -Dot(yAxis, eye);
            m.M43 = -Dot(zAxis, eye);
            return m;
        }

        /// <summary>Left-handed perspective projection; depth maps znear..zfar to 0..1.</summary>
        public static Matrix PerspectiveFovLH(float fov, float aspect, float znear, float zfar)
        {
            float yScale = (float)(1.0 / Math.Tan(fov / 2.0));
            float xScale = yScale / aspect;
            Matrix m = new Matrix();
            m.M11 = xScale;
            m.M22 = yScale;
            m.M33 = zfar / (zfar - znear);
            m.M34 = 1f;
            m.M43 = -znear * zfar / (zfar - znear);
            return m;
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            Matrix r;
            r.M11 = a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41;
            r.M12 = a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42;
            r.M13 = a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43;
            r.M14 = a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44;
            r.M21 = a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41;
            r.M22 = a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42;
            r.M23 = a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43;
            r.M24 = a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44;
            r.M31 = a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41;
            r.M32 = a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42;
            r.M33 = a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43;
            r.M34 = a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44;
            r.M41 = a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41;
            r.M42 = a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42;
            r.M43 = a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43;
            r.M44 = a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44;
            return r;
        }

        private static Vector3 Subtract(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        private static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        private static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        private static Vector3 Normalize(Vector3 v)
        {
            float length = (float)Math.Sqrt(Dot(v, v));
            if (length == 0f) return v;
            return new Vector3(v.X / length, v.Y / length, v.Z / length);
        }
    }

    /// <summary>
    /// A write cursor over a byte buffer (for example a locked vertex buffer). Structs are copied in
    /// with Marshal; writing past the end throws EndOfStreamException.
    /// </summary>
    public class DataStream : IDisposable
    {
        private byte[] buffer;
        private readonly int start;
        private readonly int length;

        /// <summary>
        /// Unlike SlimDX, whose DataStream derives from System.IO.Stream, has public constructors
        /// and can also be read and sought, this one is made only inside the stub, writes structs
        /// into a managed byte array and offers nothing but Position, Write, WriteRange and
        /// Dispose.
        /// </summary>
        internal DataStream(byte[] buffer, int start, int length)
        {
            this.buffer = buffer;
            this.start = start;
            this.length = length;
        }

        /// <summary>The cursor, in bytes from the start of the stream.</summary>
        public long Position { get; set; }

        public void Write<T>(T value) where T : struct
        {
            WriteRange(new[] { value });
        }

        public void WriteRange<T>(T[] data) where T : struct
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            if (buffer == null) throw new ObjectDisposedException(nameof(DataStream));
            int size = Marshal.SizeOf(typeof(T));
            int total = size * data.Length;
            if (Position < 0 || Position + total > length)
                throw new EndOfStreamException("DataStream: the data does not fit in the stream.");
            if (total == 0) return;
            IntPtr temp = Marshal.AllocHGlobal(size);
            try
            {
                int offset = start + (int)Position;
                for (int i = 0; i < data.Length; i++)
                {
                    Marshal.StructureToPtr(data[i], temp, false);
                    Marshal.Copy(temp, buffer, offset + i * size, size);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(temp);
            }
            Position += total;
        }

        public void Dispose()
        {
            buffer = null;
        }
    }
}
