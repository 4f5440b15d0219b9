/*
 * A small fairy with 50 HealthPoint that drops ItemCount items when killed, one item by default;
 * subclasses change both values and add movement and shooting.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 小さい妖精。撃たずに飛ぶだけ。倒すとItemCount個のアイテムを落とす。
    /// </summary>
    class EnemyPlane_TouhouSmall : BaseEnemyPlane_Touhou
    {
        /// <summary>
        /// Number of items GiveItems drops; 0 means none.
        /// </summary>
        public int ItemCount { get; set; }

        public EnemyPlane_TouhouSmall(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 50;
            ItemCount = 1;
        }

        /// <summary>
        /// Power and score items by turns, the first one power, within ±16 px.
        /// </summary>
        public override void GiveItems()
        {
            for (int i = 0; i < ItemCount; i++)
            {
                // Ran.Next(-16, 17) excludes its upper bound, so each offset is -16..16.
                PointF p = new PointF(OriginalPosition.X + Ran.Next(-16, 17), OriginalPosition.Y + Ran.Next(-16, 17));
                // Even indexes give power, odd give score: ItemCount 2 drops one of each, 3 drops
                // two power and one score.
                if (i % 2 == 0)
                {
                    new PowerItem_Touhou(StageData, p);
                }
                else
                {
                    new ScoreItem_Touhou(StageData, p);
                }
            }
        }
    }
}
