/*
 * Adds nothing to LifeItem; the constructor passes the stage data and position straight to its
 * base.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 1UP：LifeItemと同じく残機を一つ増やす。
    /// </summary>
    class LifeItem_Touhou : LifeItem
    {
        public LifeItem_Touhou(StageDataPackage StageData, PointF Position)
            : base(StageData, Position)
        {
        }
    }
}
