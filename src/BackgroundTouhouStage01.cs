/*
 * Two textured backdrop layers for a 3D stage background. Each one fills its own vertex buffer in
 * SetupVertex, places it with a world translation from OriginalPosition and Height in
 * SetupMatrices, and draws it in Show after base.Show. BackgroundTouhouStage01C_3D is a 1000-unit
 * square tile drawn three times side by side. Its Ctrl keeps the X offset within one tile width of
 * zero. BackgroundTouhouStage01B_3D is a single 4000-unit strip drawn once. In both, Height is the
 * Z offset of the layer.
 */
using System;
using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;

namespace Shooting
{
    class BackgroundTouhouStage01C_3D : BaseBackgroundTouhouStage_3D
    {
        public int Height { get; set; }
        public BackgroundTouhouStage01C_3D(StageDataPackage StageData, string textureName)
            :base(StageData, textureName)
        {
            // The buffer holds exactly the four vertices written by SetupVertex. The Managed pool
            // lets Direct3D keep its contents across a device reset.
            vertexBuffer = new VertexBuffer(DeviceMain, 4 * TexturedVertex.SizeBytes, Usage.WriteOnly, VertexFormat.None, Pool.Managed);
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Speed swings smoothly between -0.2 and 0.2 as Time advances.
            Velocity = 0.2f * (float)Math.Sin(Time / 200);
            // Shifting by a whole tile width leaves the tiled pattern looking the same, while
            // keeping X near the -1000..1000 range; e.g. X = -1000.5 becomes -0.5.
            if (OriginalPosition.X < -1000)
            {
                OriginalPosition = new PointF(OriginalPosition.X + 1000, OriginalPosition.Y);
            }
            else if (OriginalPosition.X > 1000)
            {
                OriginalPosition = new PointF(OriginalPosition.X - 1000, OriginalPosition.Y);
            }
        }

        public override void SetupVertex()
        {
            // A length of 0 locks the whole buffer, and Discard throws away its previous contents.
            DataStream dataStream = vertexBuffer.Lock(0, 0, LockFlags.Discard);
            // A 1000 by 1000 quad in the XY plane, drawn as a two-triangle strip. Texture U runs
            // along Y and V along X, so the image is laid transposed on the quad.
            dataStream.WriteRange(
                 new[]{
                    new TexturedVertex(new Vector3(-500, 0, 0), new Vector2(0.0f, 0.0f)),
                    new TexturedVertex(new Vector3(-500, 1000 , 0), new Vector2(1.0f, 0.0f)),
                    new TexturedVertex(new Vector3(500, 0, 0), new Vector2(0.0f, 1.0f)),
                    new TexturedVertex(new Vector3(500, 1000, 0), new Vector2(1.0f, 1.0f))
                    }
                );
            vertexBuffer.Unlock();
        }

        public override void SetupMatrices()
        {
            Matrix WholeMatrix = Matrix.Identity;
            // Height becomes the Z translation and sets the layer's depth, while OriginalPosition
            // moves it in X and Y.
            WholeMatrix = WholeMatrix * Matrix.Translation(OriginalPosition.X, OriginalPosition.Y, Height);
            DeviceMain.SetTransform(TransformState.World, WholeMatrix);
        }
        public override void Show()
        {
            base.Show();
            // The tile is drawn at X - 1000, X and X + 1000 by nudging OriginalPosition before
            // each SetupMatrices. The final line undoes the net +1000, so the stored position is
            // unchanged after Show.
            OriginalPosition = new PointF(OriginalPosition.X - 1000, OriginalPosition.Y);
            SetupMatrices();
            DeviceMain.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);

            OriginalPosition = new PointF(OriginalPosition.X + 1000, OriginalPosition.Y);
            SetupMatrices();
            DeviceMain.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);

            OriginalPosition = new PointF(OriginalPosition.X + 1000, OriginalPosition.Y);
            SetupMatrices();
            DeviceMain.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);

            OriginalPosition = new PointF(OriginalPosition.X - 1000, OriginalPosition.Y);

        }
    }

    class BackgroundTouhouStage01B_3D : BaseBackgroundTouhouStage_3D
    {
        public int Height { get; set; }
        public BackgroundTouhouStage01B_3D(StageDataPackage StageData, string textureName)
            : base(StageData, textureName)
        {
            // Six vertices, matching the strip written in SetupVertex.
            vertexBuffer = new VertexBuffer(DeviceMain, 6 * TexturedVertex.SizeBytes, Usage.WriteOnly, VertexFormat.None, Pool.Managed);
        }

       
        public override void SetupVertex()
        {
            DataStream dataStream = vertexBuffer.Lock(0, 0, LockFlags.Discard);
            // A 4000 by 1000 strip of four triangles. U climbs from 0 to 1 over X -2000..0 and
            // falls back to 0 at X 2000, so the right half shows the texture mirrored.
            dataStream.WriteRange(
                 new[]{
                    new TexturedVertex(new Vector3(-2000, 0, 0), new Vector2(0.0f, 0.0f)),
                    new TexturedVertex(new Vector3(-2000, 1000, 0), new Vector2(0.0f, 1.0f)),
                    new TexturedVertex(new Vector3(0, 0, 0), new Vector2(1.0f, 0.0f)),
                    new TexturedVertex(new Vector3(0, 1000, 0), new Vector2(1.0f, 1.0f)),
                    new TexturedVertex(new Vector3(2000, 0, 0), new Vector2(0.0f, 0.0f)),
                    new TexturedVertex(new Vector3(2000, 1000, 0), new Vector2(0.0f, 1.0f)),
                    }
                );
            vertexBuffer.Unlock();
        }

        public override void SetupMatrices()
        {
            Matrix WholeMatrix = Matrix.Identity;
            WholeMatrix = WholeMatrix * Matrix.Translation(OriginalPosition.X, OriginalPosition.Y, Height);
            DeviceMain.SetTransform(TransformState.World, WholeMatrix);
        }
        public override void Show()
        {
            base.Show();
            // Draws four triangles from the six strip vertices. This class never changes
            // OriginalPosition itself.
            DeviceMain.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
        }
    }
}
