using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;

namespace Shooting
{
    /// <summary>
    /// 2D描画をSpriteで行うクラス
    /// </summary>
    public class SpriteWrapper
    {
        public Sprite Sprite { get; private set; }
        /// <summary>
        /// Added to every position while the screen shakes.
        /// </summary>
        public PointF Offset { get; set; }

        public SpriteWrapper(Device DeviceMain)
        {
            Sprite = new Sprite(DeviceMain);
        }

        public void Draw2D(TextureObject tex, float scale, float angle, PointF position, PointF center, Color color)
        {
            Draw2D(tex.TXTure, tex.PosRect, new SizeF(tex.Width * scale, tex.Height * scale), center, angle, position, color);
        }

        /// <summary>
        /// Draws the texture centred on position.
        /// </summary>
        public void Draw2D(TextureObject tex, float scale, float angle, PointF position, Color color)
        {
            Draw2D(tex.TXTure, tex.PosRect, new SizeF(tex.Width * scale, tex.Height * scale), tex.RotatingCenter, angle, position, color);
        }

        /// <summary>
        /// Draws srcRect stretched to destSize, turned by angle about center (in texture pixels), with center at position.
        /// </summary>
        public void Draw2D(Texture tex, Rectangle srcRect, SizeF destSize, PointF center, float angle, PointF position, Color color)
        {
            if (srcRect.Width == 0 || srcRect.Height == 0)
            {
                return;
            }
            float sx = destSize.Width / srcRect.Width;
            float sy = destSize.Height / srcRect.Height;
            Sprite.Transform = Matrix.Translation(-center.X, -center.Y, 0) * Matrix.Scaling(sx, sy, 1)
                * Matrix.RotationZ(angle) * Matrix.Translation(position.X + Offset.X, position.Y + Offset.Y, 0);
            Sprite.Draw(tex, srcRect, new Vector3(0, 0, 0), new Vector3(0, 0, 0), color);
        }
    }
}
