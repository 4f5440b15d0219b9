using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;

namespace Shooting
{
    /// <summary>
    /// Base of the 3D scenery pieces. World units: the ground is the XY plane, Z is height and the
    /// camera flies toward +Y. A piece adds itself to Background3D.BackgroundList; the subclass
    /// makes vertexBuffer in its constructor, writes it in SetupVertex and draws after base.Show().
    /// </summary>
    public class BaseBackgroundTouhouStage_3D : BaseObject
    {
        public Device DeviceMain { get; set; }
        protected VertexBuffer vertexBuffer;

        public BaseBackgroundTouhouStage_3D(StageDataPackage StageData, string textureName)
            : base(StageData, textureName, new PointF(0, 0))
        {
            DeviceMain = StageData.DeviceMain;
            Background3D.BackgroundList.Add(this);
        }

        public virtual void SetupVertex()
        {
        }

        /// <summary>
        /// World matrix: the piece at OriginalPosition on the ground.
        /// </summary>
        public virtual void SetupMatrices()
        {
            DeviceMain.SetTransform(TransformState.World, Matrix.Translation(OriginalPosition.X, OriginalPosition.Y, 0));
        }

        /// <summary>
        /// Vertices, world matrix, material, texture and stream for the subclass's DrawPrimitives.
        /// The vertices have no normal, so the ambient term gives the colour (ColorValue, tinted
        /// by the warp) and the diffuse alpha gives TransparentValue.
        /// </summary>
        public override void Show()
        {
            SetupVertex();
            SetupMatrices();
            Color color = Background3D.WarpTint(ColorValue);
            DeviceMain.Material = new Material { Diffuse = Color.FromArgb(TransparentValue, color), Ambient = color };
            DeviceMain.SetTexture(0, TxtureObject.TXTure);
            DeviceMain.VertexFormat = TexturedVertex.Format;
            DeviceMain.SetStreamSource(0, vertexBuffer, 0, TexturedVertex.SizeBytes);
        }

        /// <summary>
        /// A piece is passed when its LifeTime is over; 0 keeps it. The field bounds do not apply
        /// in world units, and the environments loop their cameras over the pieces they are
        /// given, so these never pass.
        /// </summary>
        public override bool OutBoundary()
        {
            return LifeTime != 0 && Time > LifeTime;
        }
    }
}
