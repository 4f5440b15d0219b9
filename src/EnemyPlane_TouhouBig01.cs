/*
 * A large fairy that brakes to a stop, fires a turning ring of bullets every 10 ticks from tick 60
 * to 300, then turns round and leaves upward. Ctrl sets the movement for each tick after
 * base.Ctrl, and Shoot reads D as the ring's first angle and moves it on after each volley, so the
 * rings turn.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 大妖精01：降りてきて止まり、回転する全方位弾を撒いてから上へ帰る。
    /// </summary>
    class EnemyPlane_TouhouBig01 : EnemyPlane_TouhouBig
    {
        /// <summary>
        /// First angle of the next ring, starting at π/2 (straight down, as Y grows downward here);
        /// kept between volleys.
        /// </summary>
        double D = Math.PI / 2;

        public EnemyPlane_TouhouBig01(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 800;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Brakes to a stop, fires from tick 60 to 300, and from tick 330 climbs back out.
            if (Time < 330)
            {
                // The braking goes on until tick 330, so without the clamp the speed would turn
                // negative and the fairy would back away.
                Accelerate = -0.05f;
                if (Velocity < 0)
                {
                    Velocity = 0;
                }
            }
            else if (Time == 330)
            {
                // Points straight up and speeds up, capped by MaxVelocity at 2.
                Direction = -Math.PI / 2;
                Accelerate = 0.03f;
                MaxVelocity = 2;
            }
        }

        public override void Shoot()
        {
            if (Time < 60 || Time > 300 || Time % 10 != 0)
            {
                return;
            }
            // (difficulty + 2) × 2 arms, turning 0.2 rad per volley: even ColorType one way, odd the
            // other.
            int n = ((int)Difficulty + 2) * 2;
            // ColorType 1, for example, gives colour 6 and the texture "bullet4_6".
            int c = ColorType * 4 + 2;
            double d = D;
            for (int i = 0; i < n; i++)
            {
                BaseBullet_Touhou B = new BaseBullet_Touhou(StageData, "bullet4_" + c, OriginalPosition, 1.8f, d, (byte)c);
                B.Region = 2;
                // Even spacing: at difficulty 0, n is 4 and the arms are π/2 apart.
                d += 2 * Math.PI / n;
            }
            D += ColorType % 2 == 0 ? 0.2 : -0.2;
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
