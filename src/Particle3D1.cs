using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 3D particle that fades in over the first third of its life and out over the last third.
    /// Its motion (Velocity, Accelerate) is set by the creator (EmitterSaveEnegy3D).
    /// </summary>
    public class Particle3D1 : BaseParticle3D
    {
        public Particle3D1(StageDataPackage StageData, string textureName, PointF OriginalPosition, float Velocity, double Direction, int LifeTime)
            : base(StageData, textureName, OriginalPosition, Velocity, Direction)
        {
            Active = true;
            StageData.Particle3D.ParticleList.Add(this);
            MaxTransparent = 128;
            TransparentValue = 0;
            this.LifeTime = LifeTime;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // LifeTime is read here, because the creator shortens it after the constructor.
            if (Time < LifeTime / 3)
            {
                TransparentValue += MaxTransparent * 3 / LifeTime;
            }
            else if (Time > LifeTime * 2 / 3)
            {
                TransparentValue -= MaxTransparent * 3 / LifeTime;
            }
        }
    }
}
