using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 小妖精01：上から降りてきて減速し、自機狙いを一回撃ってから横へ曲がって去る。
    /// </summary>
    class EnemyPlane_TouhouSmall01 : EnemyPlane_TouhouSmall
    {
        public EnemyPlane_TouhouSmall01(StageDataPackage StageData, string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 60;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Slows to 0.5 over the first 50 ticks, then speeds up to 3 again while turning 1
            // degree per tick for 60 ticks: even ColorType to the left, odd to the right.
            if (Time < 50)
            {
                Accelerate = -0.05f;
            }
            else if (Time > 70)
            {
                Accelerate = 0.05f;
                if (Time < 130)
                {
                    DirectionDegree += (ColorType % 2 == 0 ? 1 : -1);
                }
            }
            else
            {
                Accelerate = 0;
            }
            if (Velocity < 0.5f)
            {
                Velocity = 0.5f;
            }
            else if (Velocity > 3)
            {
                Velocity = 3;
            }
        }

        public override void Shoot()
        {
            // One aimed fan at tick 55: 1, 2, 3 or 4 bullets 0.15 rad apart by difficulty.
            if (Time != 55)
            {
                return;
            }
            int n = (int)Difficulty + 1;
            int c = ColorType * 4 + 2;
            double d = GetDirection(MyPlane) - 0.15 * (n - 1) / 2;
            for (int i = 0; i < n; i++)
            {
                BaseBullet_Touhou B = new BaseBullet_Touhou(StageData, "bullet4_" + c, OriginalPosition, 2.5f, d, (byte)c);
                B.Region = 2;
                d += 0.15;
            }
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
