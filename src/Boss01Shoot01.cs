using System;
using System.Drawing;

namespace Shooting
{
    class Boss01Shoot01 : BaseBulleEmitter
    {
        public Boss01Shoot01(StageDataPackage StageData) : base(StageData)
        {
            LifeTime = 60;
            OriginalPosition = Boss.OriginalPosition;
            Direction = GetDirection(MyPlane);
        }
        public override void Shoot()
        {
            // Frames 1, 13 … 49: a fan of 5 + 2 × difficulty bullets 0.15 rad apart, aimed at the
            // player when the shot began; each fan is slower than the last.
            if (Time % 12 == 1)
            {
                int n = 5 + 2 * (int)Difficulty;
                double d = Direction - 0.15 * (n - 1) / 2;
                for (int i = 0; i < n; i++)
                {
                    new BaseBullet_Touhou(StageData, "bullet1_13", OriginalPosition, 4 - Time / 30f, d, 13) { Region = 3 };
                    d += 0.15;
                }
                StageData.SoundPlay("se_tan00a.wav");
            }
            // The last frame closes with a ring of rice bullets that pause, then speed up.
            if (Time == LifeTime)
            {
                int n = 16 + 4 * (int)Difficulty;
                double d = Direction + Math.PI / n;
                for (int i = 0; i < n; i++)
                {
                    new Bullet_Touhou_01(StageData, "bullet4_6", OriginalPosition, 3f, d, 6) { Region = 2, Time1 = 20, Velocity1 = 0.5f, Time2 = 60, Velocity2 = 2.5f };
                    d += 2 * Math.PI / n;
                }
                StageData.SoundPlay("se_tan01.wav");
            }
        }
    }
}
