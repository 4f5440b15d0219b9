/*
 * Spawns a heavy enemy that, for its first 600 ticks, alternates two fan volleys every 8 ticks
 * from a ring of radius 20 around its position, then stops firing and moves off. Shoot reads the
 * two start angles Di1 and Di2, and only the second volley advances them, by 0.8 rad in opposite
 * directions, so the two streams spiral against each other.
 */
using System;
using SlimDX.Direct3D9;
using System.Drawing;
using SlimDX.DirectInput;
using System.Windows.Forms;

namespace Shooting
{
    /**
     * 敵機
    **/

    //Big Plane Type 04
    class EnemyPlane_TouhouBig04 : EnemyPlane_TouhouBig
    {
        /// <summary>
        /// Start angle of the plain-bullet fan, beginning at PI/2.
        /// </summary>
        double Di1;
        /// <summary>
        /// Start angle of the splitting-bullet fan, beginning at -PI/2, the mirror of Di1.
        /// </summary>
        double Di2;

        public EnemyPlane_TouhouBig04(StageDataPackage StageData, String EnemyName, PointF OriginalPosition, float Velocity, Double Direction, byte ColorType) : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 4000;

            Di1 = Math.PI / 2;
            Di2 = -Math.PI / 2;
        }

        public override void Ctrl()
        {
            base.Ctrl();

            // Past tick 600 the plane stops attacking: direction, speed and destination are reset
            // each tick so it leaves.
            if (Time > 600)
            {
                DestPoint = new PointF(0, 0);
                Direction = Math.PI / 2;
                Velocity = 2;
            }

        }

        public override void Shoot()
        {


            if (Time > 600)
                return;

            // Picks a color slot from ColorType, e.g. ColorType 1 gives 6.
            byte ClType = (byte)(ColorType * 4 + 2);

            int Num;
            // Bullets per fan rise with difficulty, e.g. Difficulty 2 gives 3.
            Num = (int)Difficulty + 1;
            int R;
            R = 20;
            PointF Pt;
            {
                double di;

            if (Time % 16 == 0)
            {
                    di = Di1;
                    for (int j = 0; j < Num; j++)
                {
                        Pt = new PointF((float)(OriginalPosition.X + R * Math.Cos(di)), (float)(OriginalPosition.Y + R * Math.Sin(di)));
                        new Bullet_Touhou_01(StageData, "bullet4_10", Pt, 1.5f, di, 10);
                        // Fans out by 0.03 rad, so 3 bullets sit at Di1, Di1+0.03 and Di1+0.06.
                        di += 0.03f;
                }

                StageData.SoundPlay("se_tan00a.wav");
            }

                if (Time % 16 == 8)
                {
                    di = Di2;
                    for (int j = 0; j < Num; j++)
                    {
                        Pt = new PointF((float)(OriginalPosition.X + R * Math.Cos(di)), (float)(OriginalPosition.Y + R * Math.Sin(di)));
                        Bullet_Touhou_01_03 EB = new Bullet_Touhou_01_03(StageData, "bullet2_" + ClType, Pt, 1.5f, di, ClType);
                        // Region and SubBulletName are set on each splitting bullet right after it
                        // is built.
                        EB.Region = 3;
                        EB.SubBulletName = "bullet4_";
                        di -= 0.03f;
                    }

                    // Both angles turn only once per 16-tick cycle, after the second fan, so the
                    // next pair of volleys starts 0.8 rad further round.
                    Di1 += 0.8f;
                    Di2 -= 0.8f;

                StageData.SoundPlay("se_tan00a.wav");
            }
            }

        }

    }
}
