/*
 * A player plane that keeps MyPlane's movement, bombs and misses and replaces only the main shot
 * pattern.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 自機（文）。移動・ボムはMyPlaneと同じで、ショットだけが違う。
    /// </summary>
    public class MyPlane_Aya : MyPlane
    {
        public MyPlane_Aya(StageDataPackage StageData)
            : base(StageData)
        {
        }

        /// <summary>
        /// Three narrow shots straight up.
        /// </summary>
        public override void Shoot()
        {
            for (int i = -1; i <= 1; i++)
            {
                // i runs -1, 0, 1, so the shots sit 8 px apart and the outer two tilt 0.03 rad to
                // each side, spreading slightly.
                new MyPlaneBullet_Aya(StageData, "AyaBullet", new PointF(OriginalPosition.X + i * 8, OriginalPosition.Y - 10), 14, -Math.PI / 2 + i * 0.03);
            }
        }
    }
}
