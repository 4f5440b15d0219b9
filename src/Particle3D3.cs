using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Burst particle: slows to a stop over its life, then fades and shrinks over the second half.
    /// </summary>
    public class Particle3D3 : BaseParticle3D
    {
        public Particle3D3(StageDataPackage StageData, string textureName, PointF OriginalPosition, float Velocity, double Direction, int LifeTime)
            : base(StageData, textureName, OriginalPosition, Velocity, Direction)
        {
            Active = true;
            StageData.Particle3D.ParticleList.Add(this);
            this.LifeTime = LifeTime;
            Accelerate = -Velocity / LifeTime;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // MaxTransparent and Scale are read here, because the creator sets them after the
            // constructor.
            if (Time == LifeTime / 2)
            {
                ScaleVelocity = -Scale * 2 / LifeTime;
            }
            if (Time > LifeTime / 2)
            {
                TransparentValue -= MaxTransparent * 2 / LifeTime;
            }
        }
    }
}
