using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 聚气的粒子：飞回中心，在LifeTime结束时到达并缩小到0。
    /// The creator sets Velocity, LifeTime and Scale after the constructor.
    /// </summary>
    class ParticleBack : BaseEffect
    {
        private float shrink;

        public ParticleBack(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == 1)
            {
                shrink = Scale / LifeTime;
            }
            Scale -= shrink;
        }
    }
}
