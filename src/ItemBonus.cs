/*
 * An invisible effect centred in the play area that lives 72 ticks. Each tick it is re-aimed at
 * the player and scatters score items along two opposite arms of a rotating line, and the arms
 * shorten as Time grows.
 */
using System;
using System.Drawing;

namespace Shooting
{
    public class ItemBonus : BaseEffect
    {
        public ItemBonus(StageDataPackage StageData) : base(StageData, null, new Point(0,0), 0, System.Math.PI / 2)
        {
            OriginalPosition = new PointF(BoundRect.Width / 2, BoundRect.Height / 2);
            LifeTime = 72;
            TransparentValue = 0;
            Accelerate = 0.1f;
        }
        public override void Ctrl()
        {
            base.Ctrl();
            Direction = GetDirection(MyPlane);
        }
        public override void Shoot()
        {
            // The arm length drops by one per tick, from 160 - Time down to 88 at Time 72.
            int r = 160 - Time;
            // This makes 12 items per tick: 6 at each of the two mirrored points, each jittered by
            // -15 to 14 in x and y.
            for (int i = 0, n = 6; i < n; i++)
            {
                PointF p = new PointF(OriginalPosition.X + r * (float)System.Math.Sin(Angle) + Ran.Next(-15, 15), OriginalPosition.Y + r * (float)System.Math.Cos(Angle) + Ran.Next(-15, 15));
                new ScoreItem_Touhou2(StageData, p);
                p = new PointF(OriginalPosition.X - r * (float)System.Math.Sin(Angle) + Ran.Next(-15, 15), OriginalPosition.Y - r * (float)System.Math.Cos(Angle) + Ran.Next(-15, 15));
                new ScoreItem_Touhou2(StageData, p);
            }
            // The line turns 0.3 rad (about 17°) per tick.
            Angle += 0.3f;
        }
    }
}
