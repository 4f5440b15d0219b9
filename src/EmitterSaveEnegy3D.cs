/*
 * An energy-gathering effect. At construction it spawns one fading, shrinking glow sprite. Then,
 * every second frame, it emits two 3D particles on a ring 150 to 199 units from the centre, each
 * moving inward and slowing down. Show draws nothing for the emitter itself.
 */
using System;
using System.Drawing;
using SlimDX;

namespace Shooting
{
    class EmitterSaveEnegy3D : BaseEffect
    {
        public EmitterSaveEnegy3D(StageDataPackage StageData,PointF OriginalPosition,Color color)
            :base(StageData)
        {
            this.OriginalPosition = OriginalPosition;
            Velocity = 0;
            Direction = 0;
            LifeTime = 25;
            // No reference to the glow is kept; its fade-in cap and shrink rate are all set here.
            BaseEffect be = new BaseEffect(StageData, "Effect-2", Position, 0, 0);
            be.LifeTime = 50;
            be.Scale = 14;
            be.ScaleVelocity = -0.25f;
            be.ColorValue = color;
            be.TransparentValue = 0;
            be.TransparentVelocity = 6;
            be.MaxTransparent = 128;

        }


        public override void Shoot()
        {
            if (Time % 2 == 0)
            {
                for (int i = 0; i < 2; i++)
                {
                    double Angle = Ran.Next(360) / 180.0f * Math.PI;
                    int vr = Ran.Next(150, 200);
                    PointF RelativePosition = new PointF((float)(OriginalPosition.X + vr * Math.Cos(Angle)),
                        (float)(OriginalPosition.Y + vr * Math.Sin(Angle)));
                    // Direction Angle + π points each particle back toward the centre.
                    Particle3D1 particle = new Particle3D1(StageData,"Effect-1", RelativePosition, 0, Angle + Math.PI, Ran.Next(50, 80));
                    particle.Angle = StageData.Ran.Next(0, 360) * (float)Math.PI / 180;
                    particle.AngularVelocity3D = StageData.Ran.Next(10, 18) / 100.0f;
                    particle.Scale = StageData.Ran.Next(30, 40) / 10.0f;
                    particle.RotatingAxis = new Vector3(StageData.Ran.Next(-100, 100), StageData.Ran.Next(-100, 100), StageData.Ran.Next(-100, 100));
                    particle.ColorValue = Color.FromArgb(255, Ran.Next(200, 240),Ran.Next(200, 255));
                    // With constant deceleration, these values bring the particle to rest after
                    // exactly vr units, at the original lifetime. For example, vr 160 with
                    // LifeTime 64 gives velocity 5 and acceleration -0.078125. The lifetime is
                    // then cut by 15 frames.
                    particle.Velocity = 2.0f * vr / particle.LifeTime;
                    particle.Accelerate = - particle.Velocity * particle.Velocity / (2 * vr);
                    particle.LifeTime -= 15;
                }
            }
        }

        public override void Show() { }
    }
}
