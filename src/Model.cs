using System.Drawing;
using SlimDX.Direct3D9;

namespace Shooting
{
    /// <summary>
    /// Base of the 3D models: a texture, a vertex buffer of TexturedVertex and a material that
    /// gives the colour and the alpha.
    /// </summary>
    public abstract class Model
    {
        public int TransparentValue { get; set; }
        public Color ColorValue { get; set; }
        public Device DeviceMain { get; set; }
        public TextureObject TxtureObject { get; set; }
        public string Name { get; set; }

        protected VertexDeclaration vertexDecl;
        protected VertexBuffer vertexBuffer;
        protected Material material;

        public abstract void SetupVertex();
        public abstract void Draw();

        /// <summary>
        /// Material, texture, declaration and stream for the subclass's DrawPrimitives. The
        /// vertices have no normal, so only the ambient term colours them; the diffuse alpha is
        /// the vertex alpha.
        /// </summary>
        protected void SetupMaterial()
        {
            material.Diffuse = Color.FromArgb(TransparentValue, ColorValue);
            material.Ambient = ColorValue;
            DeviceMain.Material = material;
            DeviceMain.SetTexture(0, TxtureObject.TXTure);
            DeviceMain.VertexDeclaration = vertexDecl;
            DeviceMain.SetStreamSource(0, vertexBuffer, 0, TexturedVertex.SizeBytes);
        }
    }
}
