/*
 * A small fairy that flies straight on and fires a single large aimed bullet at set ticks while it
 * is in the upper two thirds of the field; HealthPoint is 40.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 小妖精02：まっすぐ降りながら、一定間隔で自機狙いの大玉を撃つ。
    /// </summary>
    class EnemyPlane_TouhouSmall02 : EnemyPlane_TouhouSmall
    {
        public EnemyPlane_TouhouSmall02(StageDataPackage StageData, string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 40;
        }

        public override void Shoot()
        {
            // Every 60 ticks from tick 30 while above the lower third; Easy fires every other time.
            if (Time % 60 != 30 || OriginalPosition.Y > BoundRect.Height * 2 / 3)
            {
                return;
            }
            // Easy keeps only ticks 30, 150, 270 and so on; the others fire at 30, 90, 150 and so
            // on.
            if (Difficulty == DifficultLevel.Easy && Time % 120 != 30)
            {
                return;
            }
            int c = ColorType * 4 + 3;
            // Speed rises by 0.3 per level, e.g. 2.9 at difficulty 3.
            BaseBullet_Touhou B = new BaseBullet_Touhou(StageData, "bullet2_" + c, OriginalPosition, 2f + (int)Difficulty * 0.3f, GetDirection(MyPlane), (byte)c);
            B.Region = 3;
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
