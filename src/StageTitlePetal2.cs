/*
 * Lets petals fall while the stage title shows. On every fourth frame of its 150-frame life, Shoot
 * adds one Particle3D4 at a random x, 10 pixels above the field. Show is empty, so this object
 * itself is never drawn.
 */
using System;
using System.Drawing;
using SlimDX;

namespace Shooting
{
    /// <summary>
    /// 关卡名出现时飘落的花瓣：每4帧从场地上方放出一片Particle3D4。
    /// </summary>
    class StageTitlePetal2 : BaseEffect
    {
        public StageTitlePetal2(StageDataPackage StageData)
            : base(StageData)
        {
            LifeTime = 150;
        }

        public override void Shoot()
        {
            if (Time % 4 == 0)
            {
                // Speed is 1.0 to 1.9 and the direction is pi/2 plus or minus 0.25 rad. The last
                // argument, 150 to 249, is passed on as given.
                Particle3D4 petal = new Particle3D4(StageData, "Petal", new PointF(Ran.Next(BoundRect.Width), -10),
                    Ran.Next(10, 20) / 10f, Math.PI / 2 + (Ran.NextDouble() - 0.5) / 2, Ran.Next(150, 250));
                petal.Angle = Ran.Next(360) * pi / 180;
                petal.AngularVelocity3D = Ran.Next(5, 10) / 100f;
                petal.Scale = Ran.Next(5, 15) / 10f;
                petal.RotatingAxis = new Vector3(Ran.Next(-100, 100), Ran.Next(-100, 100), Ran.Next(-100, 100));
                // Particle3D4 accelerates by up to 0.09 a frame; the cap keeps the fall gentle.
                petal.MaxVelocity = 3;
            }
        }

        public override void Show() { }
    }
}
