/*
 * A big enemy that fires two spiral patterns turning in opposite directions, up to frame 160.
 * Shoot calls Shoot1 twice per frame, and each call has its own angle field. Mirrored is flipped
 * for the second call, so that call's curl and angle advance run the other way. Each firing frame,
 * a call fires k1 groups of k2 bullets evenly around the circle, then moves its group angle on by
 * 0.15 rad.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class EnemyPlane_TouhouBig08 : EnemyPlane_TouhouBig
    {
        double D1 = Math.PI / 2;
        double D2 = Math.PI / 2;

        public EnemyPlane_TouhouBig08(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            // 继承自EnemyPlane_TouhouBig
            HealthPoint = 1000;
        }

        public override void Shoot()
        {           
            Shoot1(ref D1, 10);
            // Flipped only for the second call and restored right after, so Mirrored is unchanged
            // outside Shoot.
            Mirrored = !Mirrored;
            Shoot1(ref D2, 14);
            Mirrored = !Mirrored;
        }

        void Shoot1(ref double D,int color)
        {
            int seper = 7;
            // Only multiples of 7 up to 154 fire, which is about 23 volleys per call.
            if(Time % seper !=0 || Time >160)
            {
                return;
            }
            //定义变量
            int k1 = 5, k2 = 7;
            int r = 20;
            PointF p;
            double theta = D;
            float deltaThetaCt = 0.15f;//间隔角度
            float deltaThetaD = 0.15f;//每轮增加角度
            if (Mirrored)
            {
                deltaThetaCt *= -1;
                deltaThetaD *= -1;
            }

            // These cases overwrite the Hard defaults k1 = 5 and k2 = 7 set above.
            switch (Difficulty)
            {
                case DifficultLevel.Easy:
                    k1 = 3;
                    k2 = 3;
                    break;
                case DifficultLevel.Normal:
                    k1 = 5;
                    k2 = 3;
                    break;
                case DifficultLevel.Hard:
                    k1 = 5;
                    k2 = 7;
                    break;
                case DifficultLevel.Lunatic:
                    k1 = 7;
                    k2 = 7;
                    break;
            }
            //开始发弹
            BaseBullet_Touhou bullet;
            for (int i = 0; i < k1; i++)
            {
                for (int j = 0; j < k2; j++)
                {
                    // Bullet j starts on a 20-unit circle offset by (k2/2 + j) · 0.15 rad from
                    // theta. With k2 = 7 the offsets run from 0.45 to 1.35 rad. Every bullet is
                    // fired along theta, so each group leaves as a short arc.
                    p = new PointF((float)(OriginalPosition.X +
                        r * Math.Cos(theta - (k2 / 2 + j) * deltaThetaCt)),
                        (float)(OriginalPosition.Y + r *
                        Math.Sin(theta - (k2 / 2 + j) * deltaThetaCt)));
                    bullet = new BaseBullet_Touhou(StageData, "bullet4_" + color.ToString(), p,
                        2, theta, (byte)color);
                    bullet.Region = 2;
                    bullet.OutsideRegion = 250;
                    if (Difficulty > DifficultLevel.Normal)
                        bullet.Velocity = 2.5f;
                    // Curl values share the sign of Mirrored, so the two calls bend the opposite
                    // way.
                    bullet.DirectionVelocityDegreeDictionary.Add(25, 2f * (Mirrored ? -1 : 1));
                    // A small term that depends on j: with k2 = 7, j = 0 gives 10 + 49/2000 =
                    // 10.0245 before the sign is applied.
                    bullet.DirectionVelocityDegreeDictionary.Add(60, (10f + (j * j + (k2 - j) * (k2 - j)) / 2000f) * (Mirrored ? -1 : 1));
                    bullet.DirectionVelocityDegreeDictionary.Add(90, 0);

                    // With k2 = 7, k2·k2/2.0 is 24.5, so j = 0 gives (−49 + 24.5)/4000 ≈ −0.0061,
                    // and j = 3 gives (−9 − 16 + 24.5)/4000 = −0.000125.
                    bullet.AccelerateDictionary.Add(60, (-j * j - (k2 - j) * (k2 - j) + k2 * k2 / 2.0f) / 4000);
                    bullet.AccelerateDictionary.Add(100, 0);
                }
                theta += 2 * Math.PI / k1;
            }
            // D is passed by ref and writes back to D1 or D2, so the spiral keeps turning between
            // volleys. The two fields move in opposite directions.
            D = D + deltaThetaD;
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
