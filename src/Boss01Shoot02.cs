/*
 * A boss bullet pattern that fires from the boss's position. It lasts 70 + 10 × the difficulty
 * value ticks, and its direction starts aimed at the player. Every 8 ticks it fires a full ring of
 * bullets. After tick 40 it also fires, every 4 ticks, a second ring with graded speeds, then
 * turns Direction so that successive rings spiral.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class Boss01Shoot02 : BaseBulleEmitter
    {
        public Boss01Shoot02(StageDataPackage StageData) : base(StageData)
        {
            LifeTime = 70 + 10 * (int)Difficulty;
            OriginalPosition = Boss.OriginalPosition;
            Direction = GetDirection(MyPlane);
        }
        public override void Shoot()
        {
            if (Time % 8 == 0)
            {
                // The ring size grows by 3 per difficulty step. A cast value of 2 gives 13 bullets
                // spaced 2π/13 apart, each spawned 30 units from the centre.
                int n = 7 + (int)Difficulty * 3;
                int r = 30;
                double d = Direction;
                for (int i = 0; i < n; i++)
                {
                    var p = new PointF((float)(OriginalPosition.X + r * System.Math.Cos(d)), (float)(OriginalPosition.Y + r * System.Math.Sin(d)));
                    new BaseBullet_Touhou(StageData, "bullet2_13", p, 3, d, 13) { Region = 3 };
                    d += 2 * System.Math.PI / n;
                }
                StageData.SoundPlay("se_tan00a.wav");
            }
            if (Time > 40)
            {
                if (Time % 4 == 0)
                {
                    int n = 4 + (int)Difficulty * 2;
                    int r = 40;
                    double d = Direction;
                    for (int i = 0; i < n; i++)
                    {
                        var p = new PointF((float)(OriginalPosition.X + r * System.Math.Cos(d)), (float)(OriginalPosition.Y + r * System.Math.Sin(d)));
                        // The speed climbs across the ring from 1.6 towards 2.4. With n = 4 the
                        // speeds are 1.6, 1.8, 2.0 and 2.2.
                        new Bullet_Touhou_01(StageData, "bullet4_13", p, 1.6f + 0.8f / n * i, d, 13) { Region = 2 };
                        d += 2 * System.Math.PI / n;
                    }
                    // Direction advances by 4π/n before the next burst. With n = 4 that is π, half
                    // a turn.
                    Direction += System.Math.PI / n * 4;
                    DirectionDegree += 32;
                    StageData.SoundPlay("se_tan00a.wav");
                }
            }
        }
    }
}
