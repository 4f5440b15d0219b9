using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Spell-card background in Background.BackgroundList: the texture tiles the play field and
    /// scrolls at Velocity (default 1) along Direction (default down).
    /// </summary>
    public class BackgroundMove : BaseObject
    {
        public BackgroundMove(StageDataPackage StageData, string textureName)
            : base(StageData, textureName, new PointF(0, 0), 1, Math.PI / 2)
        {
            Background.BackgroundList.Add(this);
        }

        public override void Show()
        {
            float w = TxtureObject.Width * Scale;
            float h = TxtureObject.Height * Scale;
            // The first tile starts within one tile above and left of the field's corner.
            float x0 = (OriginalPosition.X % w + w) % w - w;
            float y0 = (OriginalPosition.Y % h + h) % h - h;
            Color color = Color.FromArgb(TransparentValue, ColorValue);
            for (float x = x0; x < BoundRect.Width; x += w)
            {
                for (float y = y0; y < BoundRect.Height; y += h)
                {
                    SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, new SizeF(w, h), new PointF(0, 0), 0,
                        new PointF(BoundRect.X + x, BoundRect.Y + y), color);
                }
            }
        }
    }
}
