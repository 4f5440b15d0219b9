/*
 * A large enemy that fires a spinning ring of bullet clusters every 7 frames. Each volley places
 * numAngle clusters evenly around the circle. Each cluster has numPerAngle bullets set on a
 * radius-20 arc, all heading along the cluster angle. Every bullet gets scheduled turn-rate and
 * acceleration changes through its dictionaries. The field D carries the start angle between
 * volleys and advances by Rotate each time, and Mirrored reverses both the arc offset and the
 * spin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using SlimDX.Windows;

namespace Shooting
{
	internal class EnemyPlane_TouhouBig07 : EnemyPlane_TouhouBig
    {
        /// <summary>
        /// Kept between calls so each volley starts further round than the last.
        /// </summary>
        private double D = Math.PI / 2;

        public EnemyPlane_TouhouBig07(StageDataPackage StageData, string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            this.HealthPoint = 1000;
        }
        public override void Shoot()
        {
            int interval = 7; //インターバル
            // Fires at Time 7, 14, ... 154; 161 is the next multiple of 7 and is cut off below.
            if (this.Time % interval != 0)
                return;
            if (this.Time > 160)
                return;
            // These values stay in use only if Difficulty matches no case in the switch.
            int numAngle = 5, numPerAngle = 7;//弾幕層数、一層の弾幕数、
            int r = 20;

            PointF position;
            int 色 = this.ColorType * 4 + 2;
            double angle = D;//回転の角度
            float A1 = 0.15F;
            float Rotate = 0.15F;
            if (this.Mirrored)
            {
                A1 *= -1;
                Rotate *= -1;
            }

            switch (this.Difficulty)
            {
                case DifficultLevel.Easy:
                    numAngle = 3;
                    numPerAngle = 3;
                    break;
                case DifficultLevel.Normal:
                    numAngle = 5;
                    numPerAngle = 3;
                    break;
                case DifficultLevel.Hard:
                    numAngle = 5;
                    numPerAngle = 5;
                    break;
                case DifficultLevel.Lunatic:
                    numAngle = 7;
                    numPerAngle = 5;
                    break;

            }

            //発射
            BaseBullet_Touhou Bullet;
            for (int i = 0; i < numAngle; ++i)
            {
                for (int j = 0; j < numPerAngle; ++j)
                {
                    // Bullet j sits at angle - (numPerAngle / 2 + j) * A1, with integer division;
                    // with 5 per cluster the offsets are 2 to 6 steps of 0.15, which is 0.3 to 0.9
                    // rad.
                    position = new PointF((float)(OriginalPosition.X + r * Math.Cos(angle - (numPerAngle / 2 + j) * A1)), (float)(OriginalPosition.Y + r * Math.Sin(angle - (numPerAngle / 2 + j) * A1)));
                    //いろいろセット
                    Bullet = new BaseBullet_Touhou(this.StageData, "bullet4_" + 色.ToString(), position, 2f, angle, (byte)色)
                    {
                        Region = 2,//HitBox
                        OutsideRegion = 250,//Outboudaryの区域
                    };
                    if (this.Difficulty >= DifficultLevel.Hard)
                    {
                        Bullet.Velocity = 2.5F;
                    }
                    Bullet.DirectionVelocityDegreeDictionary.Add(25, 2F);
                    // The value depends on j; with 5 per cluster, j = 0 gives -10 - 25/2000 =
                    // -10.0125 and j = 2 gives -10.0065.
                    Bullet.DirectionVelocityDegreeDictionary.Add(60, -10 - (float)(j * j + (numPerAngle - j) * (numPerAngle - j)) / 2000);
                    Bullet.DirectionVelocityDegreeDictionary.Add(90, 0);
                    // With 5 per cluster, numPerAngle * numPerAngle / 2f is 12.5. So j = 0 gives
                    // (-25 + 12.5) / 4000 = -0.003125, j = 2 gives -0.000125 and j = 4 gives
                    // -0.001125.
                    Bullet.AccelerateDictionary.Add(60, (-j * j - (numPerAngle - j) * (numPerAngle - j) + numPerAngle * numPerAngle / 2f) / 4000);
                    Bullet.AccelerateDictionary.Add(100, 0);
                }
                // Spreads the clusters evenly; 5 clusters are 72° apart.
                angle += (Math.PI * 2) / numAngle;
            }
            // Spins the next volley by 0.15 rad, or -0.15 when mirrored.
            D += Rotate;
            this.StageData.SoundPlay("se_tan00a.wav");
        }

    }
}
