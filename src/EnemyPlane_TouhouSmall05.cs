/*
 * A small fairy that flies to DestPoint, fires two aimed fans at ticks 60 and 100, and at tick 150
 * leaves for DestPoint2 at speed 5. It has 100 HealthPoint and drops two items, one power and one
 * score.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 小妖精05：DestPointへ飛んで止まり、自機狙いの扇を二回撃ち、150フレームでDestPoint2へ去る。
    /// </summary>
    class EnemyPlane_TouhouSmall05 : EnemyPlane_TouhouSmall
    {
        /// <summary>
        /// Not set here; unless the caller sets it, it stays at (0, 0), and that is where the fairy
        /// heads at tick 150.
        /// </summary>
        public PointF DestPoint2 { get; set; }

        public EnemyPlane_TouhouSmall05(StageDataPackage StageData, string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 100;
            ItemCount = 2;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == 150)
            {
                Velocity = 5;
                DestPoint = DestPoint2;
            }
        }

        public override void Shoot()
        {
            // Fans at ticks 60 and 100 of 3, 3, 5 or 5 bullets 0.2 rad apart.
            if (Time != 60 && Time != 100)
            {
                return;
            }
            // Integer division rounds the level down to even: 0 and 1 give 3 bullets, 2 and 3 give
            // 5.
            int n = (int)Difficulty / 2 * 2 + 3;
            int c = ColorType * 4 + 2;
            // Centres the fan on the player: with 5 bullets the first is 0.4 rad to one side and
            // the last 0.4 to the other.
            double d = GetDirection(MyPlane) - 0.2 * (n - 1) / 2;
            for (int i = 0; i < n; i++)
            {
                BaseBullet_Touhou B = new BaseBullet_Touhou(StageData, "bullet2_" + c, OriginalPosition, 2f, d, (byte)c);
                B.Region = 3;
                d += 0.2;
            }
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
