using System;
using System.Drawing;
using SlimDX;

namespace Shooting
{
    /// <summary>
    /// The opposite of EmitterSaveEnegy3D: a flash that grows and fades, and every other frame
    /// particles that burst out from OriginalPosition and stop on a ring.
    /// </summary>
    class EmitterGiveOutEnegy3D : BaseEffect
    {
        private Color color;

        public EmitterGiveOutEnegy3D(StageDataPackage StageData, PointF OriginalPosition, Color color)
            : base(StageData)
        {
            this.OriginalPosition = OriginalPosition;
            this.color = color;
            Velocity = 0;
            Direction = 0;
            LifeTime = 25;
            BaseEffect be = new BaseEffect(StageData, "Effect-2", Position, 0, 0);
            be.LifeTime = 45;
            be.Scale = 1;
            be.ScaleVelocity = 0.3f;
            be.ColorValue = color;
            be.MaxTransparent = 128;
            be.TransparentVelocity = -3;
        }

        public override void Shoot()
        {
            if (Time % 2 == 0)
            {
                for (int i = 0; i < 2; i++)
                {
                    double Angle = Ran.Next(360) / 180.0f * Math.PI;
                    int vr = Ran.Next(150, 200);
                    int lifeTime = Ran.Next(40, 60);
                    // Particle3D2 slows down evenly to a stop over its life, so it covers
                    // Velocity * LifeTime / 2 = vr.
                    Particle3D2 particle = new Particle3D2(StageData, "Effect-1", OriginalPosition, 2.0f * vr / lifeTime, Angle, lifeTime);
                    particle.Angle = Ran.Next(0, 360) * pi / 180;
                    particle.AngularVelocity3D = Ran.Next(10, 18) / 100.0f;
                    particle.Scale = Ran.Next(30, 40) / 10.0f;
                    particle.RotatingAxis = new Vector3(Ran.Next(-100, 100), Ran.Next(-100, 100), Ran.Next(-100, 100));
                    particle.ColorValue = color;
                }
            }
        }

        public override void Show() { }
    }
}
