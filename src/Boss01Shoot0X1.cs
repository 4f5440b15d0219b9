/*
 * A short-lived boss emitter that fires a ring of ten bullets every 8 frames. The bullets start on
 * a 60-unit circle around the boss's starting point and are each aimed at one of five points on a
 * 150-unit circle. Each bullet changes speed at two set times. The emitter removes itself from the
 * enemy list once Time exceeds LifeTime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    class Boss01Shoot0X1 : BaseBulleEmitter
    {
        public Boss01Shoot0X1(StageDataPackage StageData)
            : base(StageData)
        {
            LifeTime = 40;
            // The position is copied only once, so the rings stay where the boss was when the
            // emitter was created.
            OriginalPosition = Boss.OriginalPosition;
        }
        public override void Shoot()
        {
            if (Time % 8 != 0) return ;
            int bulletnum = 10;
            int RingNum = 5;
            int radius1 = 60;
            int radius2 = 150;
            // The start ring rotates as Time advances, while the target points follow only the
            // player's direction.
            double InitialDirection = GetDirection(MyPlane) + Time / 5;
            double InitialDirection2 = GetDirection(MyPlane);
            // Since shots happen only when Time is a multiple of 8, this alternates between 0 and
            // 1 and then becomes 5 or 6. That value picks the sprite name and gives the last
            // argument, 12 or 14.
            byte color = (byte)(Time % 16 / 8 );
            color += 5;
            PointF FirstPosition, RelativePosition ;
            for (int i = 0; i < bulletnum; i++)
            {
                FirstPosition = new PointF(
                   (float)(OriginalPosition.X + radius1 * Math.Cos(InitialDirection)),
                   (float)(OriginalPosition.Y + radius1 * Math.Sin(InitialDirection))
                      );
                RelativePosition = new PointF(
                    (float)(OriginalPosition.X + radius2 * Math.Cos(InitialDirection2)),
                    (float)(OriginalPosition.Y + radius2 * Math.Sin(InitialDirection2))
                       );

                Bullet_Touhou_01 ball = new Bullet_Touhou_01(StageData, "bullet24_" + color, FirstPosition, 2.5f, 0, (byte)(color * 2 + 2));
                ball.Direction = ball.GetDirection(RelativePosition);
                ball.Region = 5;
                ball.Velocity1 = 0.5f;
                ball.Time1 = 50;
                ball.Velocity2 = 3.0f;
                ball.Time2 = 200;
                InitialDirection += 2 * Math.PI / bulletnum;
                // Start angles step by 36 degrees but target angles step by 72, so the ten bullets
                // cycle twice through the five targets.
                InitialDirection2 += 2 * Math.PI / RingNum;
            }
            StageData.SoundPlay("se_tan00a.wav");

        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time > LifeTime)
            {
                EnemyPlaneList.Remove(this);
            }
        }
    }
}
