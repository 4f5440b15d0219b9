/*
 * Ctrl lets the base class advance Time, then lowers alpha in equal steps over the final 30
 * frames. Show picks the colour from Time and draws the image at OriginalPosition with that alpha.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 闪烁的文字：每Circle帧在白色和TwinkleColor之间切换，在LifeTime的最后30帧渐隐。
    /// The position is in screen coordinates (the callers add BoundRect.X/Y).
    /// </summary>
    class TextTwinkle : BaseEffect
    {
        public Color TwinkleColor { get; set; }
        public int Circle { get; set; }

        public TextTwinkle(StageDataPackage StageData, string textureName, PointF OriginalPosition)
            : base(StageData, textureName, OriginalPosition, 0, 0)
        {
            Circle = 10;
            LifeTime = 150;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time > LifeTime - 30)
            {
                // If MaxTransparent is 255, each step is 255 / 30 = 8 by integer division.
                TransparentValue -= MaxTransparent / 30;
            }
        }

        public override void Show()
        {
            // With Circle 10, Time 0 to 9 is white and 10 to 19 is TwinkleColor. A Circle of 0
            // throws DivideByZeroException.
            Color c = (Time / Circle) % 2 == 0 ? Color.White : TwinkleColor;
            SpriteMain.Draw2D(TxtureObject, 1, 0, OriginalPosition, Color.FromArgb(TransparentValue, c));
        }
    }
}
