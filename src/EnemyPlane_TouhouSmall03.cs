/*
 * A small fairy that brakes to a stop, fires one ring at tick 70, and from tick 90 turns up and
 * leaves at up to speed 3. Ctrl sets the movement tick by tick after base.Ctrl, and Shoot fires
 * once.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 小妖精03：降りてきて止まり、全方位弾を一回撃ってから上へ帰る。
    /// </summary>
    class EnemyPlane_TouhouSmall03 : EnemyPlane_TouhouSmall
    {
        public EnemyPlane_TouhouSmall03(StageDataPackage StageData, string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 60;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Brakes until it stops, waits, and from tick 90 climbs back out of the top.
            if (Time < 90)
            {
                // Braking runs until tick 90, so the clamp keeps the speed at 0 instead of letting
                // it go negative.
                Accelerate = -0.06f;
                if (Velocity < 0)
                {
                    Velocity = 0;
                }
            }
            else if (Time == 90)
            {
                // Set once at tick 90; after that base.Ctrl alone moves it up, capped at speed 3.
                Direction = -Math.PI / 2;
                Accelerate = 0.05f;
                MaxVelocity = 3;
            }
        }

        public override void Shoot()
        {
            // One ring at tick 70 of 6 + 2 × difficulty bullets, starting at the player.
            if (Time != 70)
            {
                return;
            }
            // At difficulty 2, 10 bullets 36° apart.
            int n = 6 + 2 * (int)Difficulty;
            int c = ColorType * 4 + 2;
            // The first bullet goes straight at the player and the rest follow round the circle.
            double d = GetDirection(MyPlane);
            for (int i = 0; i < n; i++)
            {
                BaseBullet_Touhou B = new BaseBullet_Touhou(StageData, "bullet4_" + c, OriginalPosition, 1.8f, d, (byte)c);
                B.Region = 2;
                d += 2 * Math.PI / n;
            }
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
