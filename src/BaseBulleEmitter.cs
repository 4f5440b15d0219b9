/*
 * Registers itself in the enemy list at the origin, with no motion and large health. It draws
 * nothing and reports no hits, and the subclasses below override Shoot to fire bullet patterns.
 */
using System.Drawing;

namespace Shooting
{
    public class BaseBulleEmitter : BaseEnemyPlane
    {
        public BaseBulleEmitter(StageDataPackage StageData)
        {
            this.StageData = StageData;
            Position = new PointF(0, 0);
            Velocity = 0;
            Direction = 0;
            HealthPoint = 1000000;
            EnemyPlaneList.Add(this);
        }

        /// <summary>
        /// Always false, so no collision is ever reported for this object.
        /// </summary>
        public override bool HitCheck(BaseObject MyPlane)
        {
            return false;
        }

        public override void Show()
        {
        }
    }
}
