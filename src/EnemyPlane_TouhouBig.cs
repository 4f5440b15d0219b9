/*
 * A larger enemy type with 600 health. Both constructors only set that value. On death, GiveItems
 * scatters four power items and six score items around the enemy's position.
 */
using System.Drawing;

namespace Shooting
{
    class EnemyPlane_TouhouBig : BaseEnemyPlane_Touhou
    {
        public EnemyPlane_TouhouBig(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            // 继承自BaseEnemyPlane_Touhou
            // 比较大隻的敌机可以继承自这个类
            HealthPoint = 600;
        }

        public EnemyPlane_TouhouBig(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction)
        {
            HealthPoint = 600;
        }

        public override void GiveItems()
        {
            //比较大的敌机用这种道具的组合方式要好一点
            PointF p;
            for (int i = 0; i < 4; i++)
            {
                // Each item lands at its own random offset of roughly ±24 units on each axis, so
                // the drops spread out instead of stacking.
                p = new PointF(OriginalPosition.X + Ran.Next(-24, 25), OriginalPosition.Y + Ran.Next(-24, 25));
                new PowerItem_Touhou(StageData, p);
            }
            for (int i = 0; i < 6; i++)
            {
                p = new PointF(OriginalPosition.X + Ran.Next(-24, 25), OriginalPosition.Y + Ran.Next(-24, 25));
                new ScoreItem_Touhou(StageData, p);
            }
        }
    }
}
