using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;

namespace Shooting
{
    /// <summary>
    /// A textured quad that turns about RotatingAxis, placed at (X, Y, Depth) in the space of the
    /// layer that draws it: world units in Background3D, field pixels in Particle3DManager (Depth
    /// toward the viewer in both). The subclass adds it to one of their lists.
    /// </summary>
    public class BaseParticle3D : BaseObject
    {
        /// <summary>
        /// Z of the particle, and its sort key (CompareDepth).
        /// </summary>
        public float Depth { get; set; }
        /// <summary>
        /// Radians per frame about RotatingAxis.
        /// </summary>
        public float AngularVelocity3D { get; set; }
        /// <summary>
        /// Need not be normalised.
        /// </summary>
        public Vector3 RotatingAxis { get; set; }

        private VertexBuffer vertexBuffer;

        public BaseParticle3D(StageDataPackage StageData, string textureName, PointF OriginalPosition, float Velocity, double Direction)
            : base(StageData, textureName, OriginalPosition, Velocity, Direction)
        {
            RotatingAxis = new Vector3(0, 0, 1);
            // One unit per texture pixel, centred; the texture coordinates pick PosRect out of the
            // whole texture.
            float w = TxtureObject.Width / 2f;
            float h = TxtureObject.Height / 2f;
            float u1 = (float)TxtureObject.PosRect.Left / TxtureObject.SrcWidth;
            float u2 = (float)TxtureObject.PosRect.Right / TxtureObject.SrcWidth;
            float v1 = (float)TxtureObject.PosRect.Top / TxtureObject.SrcHeight;
            float v2 = (float)TxtureObject.PosRect.Bottom / TxtureObject.SrcHeight;
            vertexBuffer = new VertexBuffer(StageData.DeviceMain, 4 * TexturedVertex.SizeBytes, Usage.WriteOnly, VertexFormat.None, Pool.Managed);
            DataStream dataStream = vertexBuffer.Lock(0, 0, LockFlags.Discard);
            dataStream.WriteRange(
                new[]{
                    new TexturedVertex(new Vector3(-w, -h, 0), new Vector2(u1, v1)),
                    new TexturedVertex(new Vector3(w, -h, 0), new Vector2(u2, v1)),
                    new TexturedVertex(new Vector3(-w, h, 0), new Vector2(u1, v2)),
                    new TexturedVertex(new Vector3(w, h, 0), new Vector2(u2, v2))
                    }
                );
            vertexBuffer.Unlock();
        }

        public override void Ctrl()
        {
            base.Ctrl();
            Angle += AngularVelocity3D;
        }

        /// <summary>
        /// A particle leaves when its LifeTime is over; the field bounds do not apply in world units.
        /// </summary>
        public override bool OutBoundary()
        {
            return LifeTime != 0 && Time > LifeTime;
        }

        /// <summary>
        /// Draws the quad with the camera its layer has set: scaled, turned by Angle about
        /// RotatingAxis, then moved to (X, Y, Depth). The ambient term gives ColorValue and the
        /// diffuse alpha TransparentValue.
        /// </summary>
        public override void Show()
        {
            Device device = StageData.DeviceMain;
            device.SetTransform(TransformState.World, Matrix.Scaling(Scale, Scale, Scale)
                * Matrix.RotationAxis(RotatingAxis, Angle)
                * Matrix.Translation(OriginalPosition.X, OriginalPosition.Y, Depth));
            device.Material = new Material { Diffuse = Color.FromArgb(TransparentValue, ColorValue), Ambient = ColorValue };
            device.SetTexture(0, TxtureObject.TXTure);
            device.VertexFormat = TexturedVertex.Format;
            device.SetStreamSource(0, vertexBuffer, 0, TexturedVertex.SizeBytes);
            device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);
        }
    }
}
