/*
 * Draws an integer as a fixed-width row of digit sprites spaced 16 pixels apart. The lowest digit
 * is drawn first and is placed rightmost.
 */
using System.Drawing;

namespace Shooting
{
    class BaseNum : BaseObject
    {
        private const int NumWidth = 16;
        public int Num { get; set; }
        public int Count { get; set; }
        public BaseNum(StageDataPackage StageData, PointF Position)
            : base(StageData, null, Position, 0, 0)
        {
            
            
        }
        public override void Show()
        {
            int n = Num;
            // Exactly Count digits are drawn, so short numbers get leading zeros and extra high
            // digits are dropped; e.g. Num 42 with Count 4 shows 0042.
            for (int i = 0; i < Count; i++)
            {
                int digit = n % 10;
                n /= 10;
                TextureObject texturegetter = TextureObjectDictionary[digit.ToString()];
               SpriteMain.Draw2D(texturegetter.TXTure, texturegetter.PosRect, new SizeF(texturegetter.Width, texturegetter.Height), texturegetter.RotatingCenter, 0, new PointF(Position.X + NumWidth * (Count - i - 1), Position.Y), Color.White);
            }
        }

    }
}
