/*
 * An enemy explosion effect that grows and fades each frame after the base update.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 敵機の撃破エフェクト：その場で大きくなりながら30フレームで消える。
    /// </summary>
    class EndEnemy : BaseEffect
    {
        public EndEnemy(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            LifeTime = 30;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            Scale += 0.05f;
            // With MaxTransparent 240 and LifeTime 30, alpha drops 8 a frame and reaches 0 at
            // frame 30.
            TransparentValue -= MaxTransparent / LifeTime;
        }
    }
}
