using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;

namespace Shooting
{
    /// <summary>
    /// A plant standing on the ground at (X, Y), one unit per texture pixel, leaning back by the
    /// camera's pitch so that it faces the camera. Its group adds the plants far to near, which
    /// is the order they must be drawn in.
    /// </summary>
    class BackgroundTree : BaseBackgroundTouhouStage_3D
    {
        public BackgroundTree(StageDataPackage StageData, string textureName, PointF Position, bool Mirrored)
            : base(StageData, textureName)
        {
            OriginalPosition = Position;
            this.Mirrored = Mirrored;
            vertexBuffer = new VertexBuffer(DeviceMain, 4 * TexturedVertex.SizeBytes, Usage.WriteOnly, VertexFormat.None, Pool.Managed);
        }

        /// <summary>
        /// Upright in the XZ plane, the bottom edge on the ground; Mirrored swaps left and right.
        /// </summary>
        public override void SetupVertex()
        {
            float w = TxtureObject.Width / 2f;
            float h = TxtureObject.Height;
            float u1 = Mirrored ? 1 : 0;
            DataStream dataStream = vertexBuffer.Lock(0, 0, LockFlags.Discard);
            dataStream.WriteRange(
                 new[]{
                    new TexturedVertex(new Vector3(-w, 0, h), new Vector2(u1, 0.0f)),
                    new TexturedVertex(new Vector3(w, 0, h), new Vector2(1 - u1, 0.0f)),
                    new TexturedVertex(new Vector3(-w, 0, 0), new Vector2(u1, 1.0f)),
                    new TexturedVertex(new Vector3(w, 0, 0), new Vector2(1 - u1, 1.0f))
                    }
                );
            vertexBuffer.Unlock();
        }

        /// <summary>
        /// Turning about X by the (negative) CameraAngle tips the top away from the camera until
        /// the quad is square to the line of sight.
        /// </summary>
        public override void SetupMatrices()
        {
            DeviceMain.SetTransform(TransformState.World, Matrix.RotationAxis(new Vector3(1, 0, 0), Background3D.Envi.CameraAngle)
                * Matrix.Translation(OriginalPosition.X, OriginalPosition.Y, 0));
        }

        public override void Show()
        {
            base.Show();
            DeviceMain.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);
        }
    }
}
