/*
 * A particle tinted with one of seven random blue or green colours. It is drawn at alpha 150 and
 * scale 2, lives 50 ticks, and gradually steers toward 3π/2 when its direction is above π.
 */
using System.Drawing;

namespace Shooting
{
    class ParticleColored : BaseEffect
    {
        Color color;
        public ParticleColored(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            // Ran.Next(7) returns 0 to 6, so the default branch is never reached.
            switch (Ran.Next(7))
            {
                case 0:
                    color = Color.BlueViolet;
                    break;
                case 1:
                    color = Color.CadetBlue;
                    break;
                case 2:
                    color = Color.DarkBlue;
                    break;
                case 3:
                    color = Color.Green;
                    break;
                case 4:
                    color = Color.SkyBlue;
                    break;
                case 5:
                    color = Color.Blue;
                    break;
                case 6:
                    color = Color.CornflowerBlue;
                    break;
                default:
                    color = Color.White;
                    break;
            }
            TransparentValue = 150;
            Scale = 2;
            LifeTime = 50;
        }
        public override void Ctrl()
        {
            base.Ctrl();
            // For Direction > π, the sum π/2 + Direction is always above π, so r becomes Direction
            // - 3π/2. Each tick then moves Direction a fifth of the way toward 3π/2. For example,
            // 2π becomes 1.9π, and 1.2π becomes 1.26π. Directions at or below π are left alone.
            if (Direction > System.Math.PI)
            {
                double r = System.Math.PI / 2 + Direction;
                if (r > System.Math.PI)
                {
                    r = r - 2 * System.Math.PI;
                }
                Direction -= r / 5;
            }
        }
        public override void Show()
        {
            var s = new SizeF(TxtureObject.Width * Scale, TxtureObject.Height * Scale);
            SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, s, TxtureObject.RotatingCenter, 0f, Position,
                Color.FromArgb(TransparentValue, color));
        }
    }
}
