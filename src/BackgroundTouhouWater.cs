using System;
using SlimDX;
using SlimDX.Direct3D9;

namespace Shooting
{
    /// <summary>
    /// A 1000 by 1000 water tile at Z = Height. It sways sideways with a speed of V1·sin(Time/200)
    /// (so a layer with the opposite V1 and another Time sways against it) and is drawn three
    /// times, 1000 apart, so its sides never show.
    /// </summary>
    class BackgroundTouhouWater : BaseBackgroundTouhouStage_3D
    {
        public int Height { get; set; }
        public float V1 { get; set; }

        public BackgroundTouhouWater(StageDataPackage StageData, string textureName)
            : base(StageData, textureName)
        {
            vertexBuffer = new VertexBuffer(DeviceMain, 4 * TexturedVertex.SizeBytes, Usage.WriteOnly, VertexFormat.None, Pool.Managed);
        }

        public override void Ctrl()
        {
            base.Ctrl();
            Velocity = V1 * (float)Math.Sin(Time / 200f);
        }

        public override void SetupVertex()
        {
            DataStream dataStream = vertexBuffer.Lock(0, 0, LockFlags.Discard);
            dataStream.WriteRange(
                 new[]{
                    new TexturedVertex(new Vector3(-500, 0, 0), new Vector2(0.0f, 0.0f)),
                    new TexturedVertex(new Vector3(-500, 1000, 0), new Vector2(0.0f, 1.0f)),
                    new TexturedVertex(new Vector3(500, 0, 0), new Vector2(1.0f, 0.0f)),
                    new TexturedVertex(new Vector3(500, 1000, 0), new Vector2(1.0f, 1.0f))
                    }
                );
            vertexBuffer.Unlock();
        }

        public override void Show()
        {
            base.Show();
            for (int i = -1; i <= 1; i++)
            {
                DeviceMain.SetTransform(TransformState.World, Matrix.Translation(OriginalPosition.X + 1000 * i, OriginalPosition.Y, Height));
                DeviceMain.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);
            }
        }
    }
}
