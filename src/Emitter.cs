/*
 * A stationary effect that draws nothing itself: each Shoot call bursts ten small particles from
 * its position, and OutBoundary reports it finished once Time reaches 4.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class Emitter : BaseEffect
    {
        public Emitter(StageDataPackage StageData, PointF Position)
            : base(StageData)
        {
            this.Position = Position;
            this.Velocity = 0;
            this.Direction = 0;
        }

        public override void Shoot()
        {
            for (int a = 0; a < 10; a++)
            {
                // Speed is Ran.Next(20, 200) / 10 in integer division, so a whole number from 2 to
                // 19; the angle is a random whole degree from 0 to 359 converted to radians.
                ParticleSmaller particle = new ParticleSmaller(StageData, "MyParticle", Position, Ran.Next(20, 200) / 10, Ran.Next(360) / 180f * Math.PI);
                particle.LifeTime = 20;
                particle.Scale = Ran.Next(100) / 100f;
                particle.TransparentValue = 200;
            }
        }

        public override bool OutBoundary()
        {
            if (Time >= 4)
                return true;

            return false;
        }

        public override void Show()
        {

        }
    }
}
