/*
 * Fires two bullet patterns from the boss's position on fixed frame cycles. Ctrl copies that
 * position from Boss every frame, and Shoot reads it. Four times in each 55-frame cycle, Shoot
 * fires k fans of four bullets around a random angle. Every 110 frames it also fires a ring of
 * bullets from a small circle around that position.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class Boss_KomachiShoot04 : BaseBulleEmitter
    {
        public Boss_KomachiShoot04(StageDataPackage StageData)
            : base(StageData)
        {
            // With no boss present, the position is left as the base constructor set it.
            if (Boss != null)
            {
                OriginalPosition = Boss.OriginalPosition;
            }
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Boss == null)
                return;
            OriginalPosition = Boss.OriginalPosition;
        }
        public override void Shoot()
        {
            // The k fans are spread evenly around the circle. For example, a Difficulty value of 1
            // gives 3 fans 120° apart, each with p = 4 bullets 0.05 rad apart.
            int k = (int)Difficulty + 2;
            int p = 4;

            if (Time % 55 == 0 || Time % 55 == 27 || Time % 55 == 13 || Time % 55 == 41)
            {
                //随机角度
                double theta = Ran.Next(360) * Math.PI / 180;
                for (int i = 0; i < k; i++)
                {
                    for (int j = 0; j < p; j++)
                    {
                        Bullet_Touhou_01 bullet = new Bullet_Touhou_01(StageData, "bullet13_2",
                            OriginalPosition, 3, theta, 14);
                        bullet.AngularVelocityDegree = 1;
                        bullet.Time1 = 20;
                        bullet.Velocity1 = 1.5f;
                        theta += 0.05f;
                    }
                    // Undoes the 4 × 0.05 rad spread of the fan just fired, so each fan starts
                    // exactly 2π/k after the previous one.
                    theta -= 0.05f * p;//回退角度
                    theta += 2 * Math.PI / k;
                }
                StageData.SoundPlay("se_tan00a.wav");
            }

            // The ring grows by 4 bullets per level: value 0 gives 12 bullets and value 3 gives
            // 24. theta2 is drawn every frame but used only when Time is a multiple of 110.
            int k2 = 8 + 4 * ((int)Difficulty + 1);
            double theta2 = Ran.Next(360) * Math.PI / 180;
            int r = 10;
            if (Time % 110 == 0)
            {
                for (int i = 0; i < k2; i++)
                {
                    // Each bullet starts r = 10 units out along its own heading, so the ring
                    // leaves as a small circle rather than a single point.
                    PointF p2 = new PointF((float)(OriginalPosition.X + r * Math.Cos(theta2)),
                        (float)(OriginalPosition.Y + r * Math.Sin(theta2)));
                    new Bullet_Touhou_01(StageData, "bullet24_6",
                        p2, 2.5f, theta2, 13);
                    theta2 += 2 * Math.PI / k2;
                }
                StageData.SoundPlay("se_kira01.wav");
            }

        }
    }
}
