using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// The counterpart of ParticleBiger: shrinks and fades over its LifeTime.
    /// </summary>
    class ParticleSmaller : BaseEffect
    {
        public ParticleSmaller(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            LifeTime = 20;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            TransparentValue -= MaxTransparent / LifeTime;
            Scale *= 0.9f;
        }
    }
}
