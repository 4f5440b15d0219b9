/*
 * A ghost whose texture is "EnemyGhost" plus ColorType mod 4, so any ColorType picks one of four
 * images; it adds no movement or shooting of its own.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 幽霊。画像はColorTypeで決まる（"EnemyGhost0".."EnemyGhost3"）。撃たずに漂う。
    /// </summary>
    class EnemyPlane_TouhouGhost : EnemyPlane_TouhouSmall
    {
        public EnemyPlane_TouhouGhost(StageDataPackage StageData, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, "EnemyGhost" + ColorType % 4, OriginalPosition, Velocity, Direction, ColorType)
        {
            // Replaces the 50 HealthPoint that the base constructor set before this one runs.
            HealthPoint = 30;
            Region = 10;
            TransparentValue = 200;
        }
    }
}
