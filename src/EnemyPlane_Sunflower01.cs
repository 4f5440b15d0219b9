using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 向日葵01：飛びながら花びら弾を後ろに残す。花びらは止まってから散る。
    /// </summary>
    class EnemyPlane_Sunflower01 : EnemyPlane_Sunflower
    {
        public EnemyPlane_Sunflower01(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition,
            float Velocity, double Direction)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction)
        {
        }

        public override void Shoot()
        {
            // Only inside the field, after tick 20, every 8 ticks (every 4 from Hard up).
            if (OriginalPosition.X < 0 || OriginalPosition.X > BoundRect.Width
                || OriginalPosition.Y < 0 || OriginalPosition.Y > BoundRect.Height || Time <= 20)
                return;
            if (Time % (Difficulty >= DifficultLevel.Hard ? 4 : 8) != 0)
                return;

            // 1 to 4 petals in random directions, still at first, then off at 1 to 1.6.
            for (int i = 0; i <= (int)Difficulty; i++)
            {
                Bullet_Touhou_01 a = new Bullet_Touhou_01(StageData, "bullet2_13",
                    OriginalPosition, 0.3f, Ran.Next(360) * Math.PI / 180, 13);
                a.Time1 = 40;
                a.Velocity1 = 1f + (int)Difficulty * 0.2f;
                a.Region = 3;
            }
        }
    }
}
