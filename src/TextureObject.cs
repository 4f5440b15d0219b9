using System.Drawing;
using SlimDX.Direct3D9;

namespace Shooting
{
    /// <summary>
    /// One named rectangle of a texture, as the texture index lists it.
    /// </summary>
    public class TextureObject
    {
        public Texture TXTure { get; set; }
        public Rectangle PosRect { get; set; }
        public int Width
        {
            get { return PosRect.Width; }
        }
        public int Height
        {
            get { return PosRect.Height; }
        }
        /// <summary>
        /// Width of the whole texture, for texture coordinates.
        /// </summary>
        public int SrcWidth { get; set; }
        public int SrcHeight { get; set; }
        public PointF RotatingCenter
        {
            get { return new PointF(Width / 2f, Height / 2f); }
        }
        public PointF LeftTop
        {
            get { return new PointF(0, 0); }
        }
        public PointF RightTop
        {
            get { return new PointF(Width, 0); }
        }
    }
}
