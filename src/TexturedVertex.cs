using SlimDX.Direct3D9;
using System.Runtime.InteropServices;

namespace Shooting
{
    #region TexturedVertex

    /// <summary>
    /// A vertex with a position and one set of texture coordinates: no colour and no normal, so
    /// the 3D pieces take their colour and alpha from the material.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TexturedVertex
    {
        private SlimDX.Vector3 _position;
        private SlimDX.Vector2 _texCoord;

        public TexturedVertex(SlimDX.Vector3 position, SlimDX.Vector2 textureCoordinate)
        {
            _position = position;
            _texCoord = textureCoordinate;
        }

        /// <summary>
        /// 12 bytes of position and 8 of texture coordinates: 20 bytes.
        /// </summary>
        public static int SizeBytes
        {
            get { return Marshal.SizeOf(typeof(TexturedVertex)); }
        }

        public static VertexFormat Format
        {
            get { return VertexFormat.Position | VertexFormat.Texture1; }
        }

        public static VertexElement[] VertexElements
        {
            get
            {
                return new[]
                {
                    new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
                    new VertexElement(0, 12, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
                    VertexElement.VertexDeclarationEnd
                };
            }
        }
    }

    #endregion
}
