// Stand-in for SlimDX (namespace SlimDX.Direct3D9): the Direct3D 9 types the game uses.
// It draws nothing and talks to no graphics driver. The Device keeps what it is given (render
// states, texture stage states, transforms, lights, material, texture, stream, vertex format and
// declaration); a Texture loaded from a file knows the image's width and height; a VertexBuffer
// keeps its bytes. Sprite and Font accept their calls and draw nothing. Enum values follow
// Direct3D 9's numbering where the game's members need one. Only members the game calls exist.
using System;
using System.Collections.Generic;
using System.IO;
using SlimDX;

namespace SlimDX.Direct3D9
{
    #region Enums

    public enum DeviceType { Hardware = 1 }

    [Flags]
    public enum CreateFlags
    {
        SoftwareVertexProcessing = 0x20,
        HardwareVertexProcessing = 0x40,
    }

    public enum SwapEffect { Discard = 1 }

    [Flags]
    public enum Usage
    {
        None = 0,
        WriteOnly = 0x8,
    }

    [Flags]
    public enum VertexFormat
    {
        None = 0,
        Position = 0x2,
        Diffuse = 0x40,
        Texture1 = 0x100,
    }

    public enum Pool
    {
        Default = 0,
        Managed = 1,
    }

    [Flags]
    public enum LockFlags
    {
        None = 0,
        Discard = 0x2000,
    }

    public enum PrimitiveType
    {
        PointList = 1,
        LineList = 2,
        LineStrip = 3,
        TriangleList = 4,
        TriangleStrip = 5,
        TriangleFan = 6,
    }

    public enum TransformState
    {
        View = 2,
        Projection = 3,
        World = 256,
    }

    public enum RenderState
    {
        ZEnable = 7,
        SourceBlend = 19,
        DestinationBlend = 20,
        CullMode = 22,
        AlphaBlendEnable = 27,
        FogEnable = 28,
        FogColor = 34,
        FogTableMode = 35,
        FogStart = 36,
        FogEnd = 37,
        Lighting = 137,
    }

    public enum Blend
    {
        Zero = 1,
        One = 2,
        SourceAlpha = 5,
        InverseSourceAlpha = 6,
    }

    [Flags]
    public enum ClearFlags
    {
        Target = 1,
        ZBuffer = 2,
    }

    public enum TextureStage
    {
        ColorOperation = 1,
        ColorArg1 = 2,
        ColorArg2 = 3,
        AlphaOperation = 4,
        AlphaArg1 = 5,
        AlphaArg2 = 6,
    }

    public enum TextureArgument
    {
        Diffuse = 0,
        Current = 1,
        Texture = 2,
    }

    public enum TextureOperation
    {
        Disable = 1,
        SelectArg1 = 2,
        SelectArg2 = 3,
        Modulate = 4,
    }

    public enum FogMode
    {
        None = 0,
        Linear = 3,
    }

    public enum LightType
    {
        Point = 1,
        Spot = 2,
        Directional = 3,
    }

    public enum DeclarationType
    {
        Float2 = 1,
        Float3 = 2,
        Color = 4,
        Unused = 17,
    }

    public enum DeclarationMethod { Default = 0 }

    public enum DeclarationUsage
    {
        Position = 0,
        TextureCoordinate = 5,
        Color = 10,
    }

    public enum Cull
    {
        None = 1,
        Clockwise = 2,
        Counterclockwise = 3,
    }

    [Flags]
    public enum SpriteFlags
    {
        None = 0,
        AlphaBlend = 0x10,
    }

    [Flags]
    public enum DrawTextFormat
    {
        Top = 0,
        Left = 0,
        WordBreak = 0x10,
        NoClip = 0x100,
    }

    #endregion

    #region Structures

    public struct Light
    {
        public LightType Type { get; set; }
        public Color4 Diffuse { get; set; }
        public Color4 Ambient { get; set; }
        public Vector3 Position { get; set; }
        public Vector3 Direction { get; set; }
    }

    public struct Material
    {
        public Color4 Diffuse { get; set; }
        public Color4 Ambient { get; set; }
    }

    public struct VertexElement
    {
        public short Stream;
        public short Offset;
        public DeclarationType Type;
        public DeclarationMethod Method;
        public DeclarationUsage Usage;
        public byte UsageIndex;

        public VertexElement(short stream, short offset, DeclarationType declarationType,
            DeclarationMethod declarationMethod, DeclarationUsage declarationUsage, byte usageIndex)
        {
            Stream = stream;
            Offset = offset;
            Type = declarationType;
            Method = declarationMethod;
            Usage = declarationUsage;
            UsageIndex = usageIndex;
        }

        /// <summary>The element that ends every declaration (stream 0xFF, type Unused).</summary>
        public static VertexElement VertexDeclarationEnd =>
            new VertexElement(0xFF, 0, DeclarationType.Unused, DeclarationMethod.Default, 0, 0);
    }

    public struct SurfaceDescription
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    #endregion

    /// <summary>Stand-in for the Direct3D object; holds nothing.</summary>
    public class Direct3D : IDisposable
    {
        public Direct3D() { }

        public void Dispose() { }
    }

    public class PresentParameters
    {
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public bool Windowed { get; set; } = true;
        public SwapEffect SwapEffect { get; set; } = SwapEffect.Discard;
    }

    /// <summary>Keeps the state it is given and draws nothing.</summary>
    public class Device : IDisposable
    {
        private readonly Dictionary<RenderState, int> renderStates = new Dictionary<RenderState, int>();
        private readonly Dictionary<(int, TextureStage), int> textureStageStates = new Dictionary<(int, TextureStage), int>();
        private readonly Dictionary<TransformState, Matrix> transforms = new Dictionary<TransformState, Matrix>();
        private readonly Dictionary<int, Light> lights = new Dictionary<int, Light>();
        private readonly HashSet<int> enabledLights = new HashSet<int>();
        private readonly Dictionary<int, BaseTexture> textures = new Dictionary<int, BaseTexture>();
        private readonly Dictionary<int, (VertexBuffer Buffer, int Offset, int Stride)> streams =
            new Dictionary<int, (VertexBuffer, int, int)>();
        private readonly PresentParameters[] presentParameters;
        private bool inScene;

        /// <summary>
        /// This stub ignores the adapter, device type, window handle and flags and creates nothing.
        /// The real SlimDX constructor makes a Direct3D 9 device for that window and throws when
        /// creation fails.
        /// </summary>
        public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle,
            CreateFlags createFlags, params PresentParameters[] presentParameters)
        {
            if (direct3D == null) throw new ArgumentNullException(nameof(direct3D));
            this.presentParameters = presentParameters;
        }

        public VertexFormat VertexFormat { get; set; }
        public VertexDeclaration VertexDeclaration { get; set; }
        public Material Material { get; set; }

        public void BeginScene()
        {
            // The stub reports a nested BeginScene, or an EndScene without one, as
            // InvalidOperationException. SlimDX instead raises a Direct3D9Exception for the failed
            // call.
            if (inScene) throw new InvalidOperationException("BeginScene called twice without EndScene.");
            inScene = true;
        }

        public void EndScene()
        {
            if (!inScene) throw new InvalidOperationException("EndScene called without BeginScene.");
            inScene = false;
        }

        /// <summary>
        /// Empty in this stub, whereas the real Present shows the back buffer.
        /// </summary>
        public void Present() { }

        public void Clear(ClearFlags clearFlags, Color4 color, float zdepth, int stencil) { }

        public void SetRenderState(RenderState state, bool value) => renderStates[state] = value ? 1 : 0;

        public void SetRenderState(RenderState state, int value) => renderStates[state] = value;

        /// <summary>Floats are kept as their bit pattern, as Direct3D stores them.</summary>
        public void SetRenderState(RenderState state, float value) =>
            renderStates[state] = BitConverter.ToInt32(BitConverter.GetBytes(value), 0);

        public void SetRenderState<T>(RenderState state, T value) where T : struct =>
            renderStates[state] = Convert.ToInt32(value);

        public void SetTextureStageState(int stage, TextureStage type, TextureArgument value) =>
            textureStageStates[(stage, type)] = (int)value;

        public void SetTextureStageState(int stage, TextureStage type, TextureOperation value) =>
            textureStageStates[(stage, type)] = (int)value;

        public void SetTransform(TransformState state, Matrix value) => transforms[state] = value;

        public void SetLight(int index, Light light) => lights[index] = light;

        public void EnableLight(int index, bool enable)
        {
            if (enable) enabledLights.Add(index);
            else enabledLights.Remove(index);
        }

        public void SetTexture(int sampler, BaseTexture texture) => textures[sampler] = texture;

        public void SetStreamSource(int stream, VertexBuffer streamData, int offsetInBytes, int stride) =>
            streams[stream] = (streamData, offsetInBytes, stride);

        /// <summary>
        /// Empty here, so nothing is drawn, whereas real SlimDX sends the primitives to the device.
        /// </summary>
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }

        public void Dispose()
        {
            renderStates.Clear();
            textureStageStates.Clear();
            transforms.Clear();
            lights.Clear();
            enabledLights.Clear();
            textures.Clear();
            streams.Clear();
        }
    }

    public abstract class BaseTexture : IDisposable
    {
        public virtual void Dispose() { }
    }

    /// <summary>Knows the size of the image it was loaded from; holds no pixels.</summary>
    public class Texture : BaseTexture
    {
        private readonly int width;
        private readonly int height;

        private Texture(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Reads the image file's size. Throws FileNotFoundException if there is no such file.</summary>
        public static Texture FromFile(Device device, string fileName)
        {
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));
            string path = StubPath.Resolve(fileName);
            using (FileStream stream = File.OpenRead(path))
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream, false, false))
            {
                // Only the image's size is read here. The real Texture.FromFile loads the pixels
                // and, by D3DX's default, rounds each size up to a power of two, so
                // GetLevelDescription there can report larger sizes than here.
                return new Texture(image.Width, image.Height);
            }
        }

        public SurfaceDescription GetLevelDescription(int level) => new SurfaceDescription
        {
            Width = Math.Max(1, width >> level),
            Height = Math.Max(1, height >> level),
        };
    }

    /// <summary>Accepts its calls and draws nothing.</summary>
    public class Sprite : IDisposable
    {
        public Sprite(Device device)
        {
            if (device == null) throw new ArgumentNullException(nameof(device));
        }

        public Matrix Transform { get; set; } = Matrix.Identity;

        public void Begin(SpriteFlags flags) { }

        public void End() { }

        /// <summary>
        /// Empty in this stub, whereas the real Sprite.Draw queues the texture rectangle for
        /// drawing.
        /// </summary>
        public void Draw(Texture texture, System.Drawing.Rectangle sourceRectangle, Vector3 center, Vector3 position, Color4 color) { }

        public void Dispose() { }
    }

    /// <summary>Draws nothing; DrawString reports the height the text would take.</summary>
    public class Font : IDisposable
    {
        private readonly int lineHeight;

        public Font(Device device, System.Drawing.Font font)
        {
            if (device == null) throw new ArgumentNullException(nameof(device));
            if (font == null) throw new ArgumentNullException(nameof(font));
            lineHeight = font.Height;
        }

        /// <summary>Returns the line height times the number of lines (lines split at '\n'; no word wrapping).</summary>
        public int DrawString(Sprite sprite, string text, System.Drawing.Rectangle rect, DrawTextFormat format, Color4 color)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            // D3DX text drawing draws the text and, with WordBreak, wraps long lines into more
            // rows. This stub draws nothing and counts rows only at '\n', so wrapped text reports
            // a smaller height here.
            int lines = 1;
            foreach (char c in text)
                if (c == '\n') lines++;
            return lineHeight * lines;
        }

        public void Dispose() { }
    }

    /// <summary>Keeps its bytes; Lock hands out a DataStream over them.</summary>
    public class VertexBuffer : IDisposable
    {
        private byte[] data;

        public VertexBuffer(Device device, int sizeInBytes, Usage usage, VertexFormat format, Pool pool)
        {
            if (device == null) throw new ArgumentNullException(nameof(device));
            if (sizeInBytes <= 0) throw new ArgumentOutOfRangeException(nameof(sizeInBytes));
            data = new byte[sizeInBytes];
        }

        /// <summary>A size of 0 locks from the offset to the end of the buffer.</summary>
        public DataStream Lock(int offset, int size, LockFlags flags)
        {
            if (data == null) throw new ObjectDisposedException(nameof(VertexBuffer));
            if (offset < 0 || offset > data.Length) throw new ArgumentOutOfRangeException(nameof(offset));
            if (size == 0) size = data.Length - offset;
            if (size < 0 || offset + size > data.Length) throw new ArgumentOutOfRangeException(nameof(size));
            return new DataStream(data, offset, size);
        }

        public void Unlock() { }

        public void Dispose()
        {
            data = null;
        }
    }

    public class VertexDeclaration : IDisposable
    {
        private readonly VertexElement[] elements;

        public VertexDeclaration(Device device, VertexElement[] elements)
        {
            if (device == null) throw new ArgumentNullException(nameof(device));
            if (elements == null) throw new ArgumentNullException(nameof(elements));
            this.elements = (VertexElement[])elements.Clone();
        }

        public void Dispose() { }
    }
}
