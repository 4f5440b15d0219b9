/*
 * A particle whose alpha flickers and, later, fades.
 */
using System.Drawing;

namespace Shooting
{
    class Particle : BaseEffect
    {
        public Particle(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            TransparentValue = 180;
        }

        /// <summary>
        /// After Time 80 the base alpha drops by 4 per Show call. A sine wave of 33° per tick then
        /// adds up to ±80, and the sum is clamped to 0–255. For example, with base 180 at Time 3,
        /// sin(99°) is about 0.99, giving 259, which clamps to 255.
        /// </summary>
        public override void Show()
        {
            if (Time > 80)
            {
                TransparentValue -= 4;
            }
            double dev = 80 * System.Math.Sin(Time * 33 / 180f * System.Math.PI);
            int a = TransparentValue + (int)dev;
            if (a < 0)
            {
                a = 0;
            }
            else if (a > 255)
            {
                a = 255;
            }
            var s = new SizeF(TxtureObject.Width * Scale, TxtureObject.Height * Scale);
            SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, s, TxtureObject.RotatingCenter, 0f, Position,
                Color.FromArgb(a, Color.White));
        }
    }
}
