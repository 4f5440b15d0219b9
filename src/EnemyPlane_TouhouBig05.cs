/*
 * A large fairy with 4000 HealthPoint that fires from tick 60 to 600 and then leaves. Shoot lays
 * two spirals every 6 ticks, driven by the shared angle D, and three aimed splitting bullets every
 * 90 ticks. After tick 600 Ctrl sets DestPoint, Direction and Velocity on every tick, so the fairy
 * heads down at speed 2.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 大妖精05：Big04と同じく止まって撃ち、600フレーム後に下へ去る。二重の渦巻きと自機狙いの分裂弾。
    /// </summary>
    class EnemyPlane_TouhouBig05 : EnemyPlane_TouhouBig
    {
        /// <summary>
        /// Spiral angle, starting at 0; it grows by 0.13 rad per volley, and the second spiral uses
        /// its negative, so the two turn opposite ways.
        /// </summary>
        double D;

        public EnemyPlane_TouhouBig05(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 4000;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time > 600)
            {
                DestPoint = new PointF(0, 0);
                Direction = Math.PI / 2;
                Velocity = 2;
            }
        }

        public override void Shoot()
        {
            if (Time > 600 || Time < 60)
            {
                return;
            }
            // Every 6 ticks, difficulty + 2 arms in each of two spirals turning opposite ways.
            if (Time % 6 == 0)
            {
                int n = (int)Difficulty + 2;
                for (int i = 0; i < n; i++)
                {
                    // At difficulty 1, n is 3: arms at D, D + 2π/3 and D + 4π/3, each with a
                    // mirrored arm at -d that is slower (1.6 against 2).
                    double d = D + 2 * Math.PI * i / n;
                    new BaseBullet_Touhou(StageData, "bullet4_10", OriginalPosition, 2f, d, 10).Region = 2;
                    new BaseBullet_Touhou(StageData, "bullet4_14", OriginalPosition, 1.6f, -d, 14).Region = 2;
                }
                D += 0.13;
                StageData.SoundPlay("se_tan00a.wav");
            }
            // Every 90 ticks, three aimed splitting bullets.
            if (Time % 90 == 45)
            {
                byte c = (byte)(ColorType * 4 + 2);
                // Three bullets at -0.3, 0 and +0.3 rad around the line to the player.
                double d = GetDirection(MyPlane) - 0.3;
                for (int i = 0; i < 3; i++)
                {
                    Bullet_Touhou_01_04 B = new Bullet_Touhou_01_04(StageData, "bullet2_" + c, OriginalPosition, 1.5f, d, c);
                    B.Region = 3;
                    B.SubBulletName = "bullet4_";
                    d += 0.3;
                }
            }
        }
    }
}
