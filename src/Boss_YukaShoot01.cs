/*
 * A two-shot boss pattern that lasts 40 ticks and is aimed at the player when it is created. At
 * tick 1 it fires n1 rings of n2 bullets that accelerate from a speed set by their angle. At tick
 * 40 it fires one wrapped volley whose bullets change speed after 25 ticks, shaped into n1 lobes.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class Boss_YukaShoot01 : BaseBulleEmitter
    {
        public Boss_YukaShoot01(StageDataPackage StageData) : base(StageData)
        {
            LifeTime = 40;
            OriginalPosition = Boss.OriginalPosition;
            Direction = GetDirection(MyPlane);
        }
        public override void Shoot()
        {
            int n1 = (Difficulty == DifficultLevel.Easy) ? 3 : 5;
            // n2 grows with the square of the difficulty value: 0 gives 28, 1 gives 31, 2 gives 40
            // and 3 gives 55.
            int n2 = 28 + (int)Difficulty * (int)Difficulty * 3;
            int r = 40;
            double d = Direction;
            if (Time == 1)
            {
                for (int j = 0; j < n1; j++)
                {
                    for (int i = 0; i < n2; i++)
                    {
                        var p = new PointF((float)(OriginalPosition.X + r * System.Math.Cos(d)), (float)(OriginalPosition.Y + r * System.Math.Sin(d)));
                        // The starting speed is 1.5 × sin of the offset from the aim. A bullet on
                        // the aim line starts at 0, a quarter turn away starts at 1.5, and the far
                        // half starts negative. Each then accelerates by 0.05 per tick up to 2.5.
                        var bullet = new BaseBullet_Touhou(StageData, "bullet4_1", p, (float)System.Math.Sin(d - Direction) * 1.5f, d, 1);
                        bullet.Accelerate = 0.05f;
                        bullet.MaxVelocity = 2.5f;
                        d += 2 * System.Math.PI / n2;
                    }
                    // d has gone exactly one full turn, so each ring starts at the same angle.
                    // Only the shifted Direction moves the sin(d - Direction) speed profile
                    // between rings.
                    DirectionDegree += 360f / n1;
                }
                StageData.SoundPlay("se_tan00a.wav");
            }
            if (Time == 40)
            {
                d = Direction;
                // This volley has n2 × n1 / 2 bullets at a spacing of 2π/n2, so it wraps the
                // circle several times. For n1 = 5 and n2 = 31 it has 77 bullets, about 2.5 turns.
                for (int i = 0; i < n2 * n1 / 2; i++)
                {
                    var p = new PointF((float)(OriginalPosition.X + r * System.Math.Cos(d)), (float)(OriginalPosition.Y + r * System.Math.Sin(d)));
                    var bullet = new Bullet_Touhou_01(StageData, "bullet15_13", p, 4, d, 13);
                    {
                        bullet.Time1 = 25;
                        // From tick 25 of the bullet's life, its speed is 1.5 + sin(n1 × offset),
                        // which ranges from 0.5 to 2.5. This gives n1 fast and slow lobes around
                        // the circle.
                        bullet.Velocity1 = 1.5f + (float)System.Math.Sin((d - Direction) * n1);
                    }
                    d += 2 * System.Math.PI / n2;
                }
                StageData.SoundPlay("se_tan00a.wav");
            }

        }
    }
}
