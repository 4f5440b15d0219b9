/*
 * An invisible emitter that lives 20 ticks. Every third tick it spawns five particles on a ring
 * 150 to 199 units around Position, each aimed at the centre. Show is empty, so only the particles
 * are drawn.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class EmitterSaveEnegy2 : BaseEffect
    {
        public EmitterSaveEnegy2(StageDataPackage StageData, PointF Position)
            : base(StageData)
        {
            this.Position = Position;
            Velocity = 0;
            Direction = 0;
            LifeTime = 20;
        }
        public override void Shoot()
        {
            if (Time % 3 == 0)
            {
                for (int i = 0; i < 5; i++)
                {
                    PointF p;
                    double r, d;
                    // Here r holds a whole-degree angle (0 to 359) converted to radians, and d
                    // holds the distance from the centre.
                    r = Ran.Next(360) / 180f * System.Math.PI;
                    d = Ran.Next(150, 200);
                    p = new PointF((float)(Position.X + d * System.Math.Cos(r)), (float)(Position.Y + d * System.Math.Sin(r)));
                    // A direction of r + π points from the spawn point back toward Position.
                    var PB = new ParticleBack(StageData, "snow", p, 0, r + System.Math.PI) { AngularVelocity = Ran.Next(10) / 100f, TransparentValue = 200, LifeTime = Ran.Next(30, 50), Scale = Ran.Next(80, 100) / 100f };
                    // The speed is distance divided by lifetime, so the particle covers the gap
                    // over its life. For example, 180 units over 45 ticks gives 4 per tick.
                    PB.Velocity = (float)d / PB.LifeTime;
                }
            }
        }
        public override void Show() { }
    }
}
