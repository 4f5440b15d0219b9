/*
 * A large fairy that moves as its base class does and fires four rings aimed at the player, each
 * ring slowing to a crawl and then speeding off. Only Shoot is changed; HealthPoint is raised to
 * 1100.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 大妖精03：Big02と同じ動き（200フレームでDestPoint2へ）で、止まっては進む輪を撃つ。
    /// </summary>
    class EnemyPlane_TouhouBig03 : EnemyPlane_TouhouBig02
    {
        public EnemyPlane_TouhouBig03(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 1100;
        }

        /// <summary>
        /// Rings at ticks 80, 110, 140 and 170 of 8 + 4 × difficulty bullets that brake at tick 20
        /// of their life and set off again at tick 60.
        /// </summary>
        public override void Shoot()
        {
            // Time % 30 == 20 with the 80..170 bounds lets through only ticks 80, 110, 140 and
            // 170.
            if (Time < 80 || Time > 170 || Time % 30 != 20)
            {
                return;
            }
            int n = 8 + 4 * (int)Difficulty;
            byte c = (byte)(ColorType * 4 + 3);
            // At ticks 80 and 140 (Time % 60 == 20) the ring turns by half a gap; at 110 and 170
            // it does not, so each ring's bullets fall between those of the ring before. At
            // difficulty 1, n is 12 and the half gap is π/12.
            double d = GetDirection(MyPlane) + (Time % 60 == 20 ? Math.PI / n : 0);
            for (int i = 0; i < n; i++)
            {
                Bullet_Touhou_01 B = new Bullet_Touhou_01(StageData, "bullet2_" + c, OriginalPosition, 3f, d, c);
                B.Region = 3;
                B.Time1 = 20;
                B.Velocity1 = 0.3f;
                B.Time2 = 60;
                B.Velocity2 = 1.8f;
                // The gap is 2π/n, so the n bullets close the circle.
                d += 2 * Math.PI / n;
            }
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
