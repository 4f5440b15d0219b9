/*
 * A ghost that only falls and drops no items; ShootFlag is kept for other code to read.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 幽霊03：落ちてくるだけ。ShootFlagの立ったものはスペルカード側で弾に変わる。
    /// </summary>
    class EnemyPlane_TouhouGhost03 : EnemyPlane_TouhouGhost
    {
        /// <summary>
        /// Nothing in this class reads or sets it.
        /// </summary>
        public bool ShootFlag { get; set; }

        public EnemyPlane_TouhouGhost03(StageDataPackage StageData, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, OriginalPosition, Velocity, Direction, ColorType)
        {
            // With ItemCount 0 the loop in GiveItems runs no times, so it drops nothing.
            ItemCount = 0;
        }
    }
}
