using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 水花：从场地下方向上喷出，受重力落下并渐隐。
    /// </summary>
    class ParticleWater : BaseEffect
    {
        public ParticleWater(StageDataPackage StageData, PointF Position, float Velocity, double Direction)
            : base(StageData, "Water", Position, Velocity, Direction)
        {
            // The creator spawns it 30 px below the field, so the margin must be wider than that.
            OutsideRegion = 50;
            LifeTime = 90;
            TransparentValue = 180;
            TransparentVelocity = -2;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Gravity: 0.06 px/frame² downward, added to the velocity vector.
            double vx = Velocity * Math.Cos(Direction);
            double vy = Velocity * Math.Sin(Direction) + 0.06;
            Velocity = (float)Math.Sqrt(vx * vx + vy * vy);
            Direction = Math.Atan2(vy, vx);
        }
    }
}
