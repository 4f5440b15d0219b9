using System;
using System.Drawing;

namespace Shooting
{
    class Boss_YukaShoot02A : BaseBulleEmitter
    {
        public Boss_YukaShoot02A(StageDataPackage StageData)
            : base(StageData)
        {
            // Added to Boss_YukaShoot02 late in the phase: two aimed fans of big bullets.
            LifeTime = 20;
            OriginalPosition = Boss.OriginalPosition;
            Direction = GetDirection(MyPlane);
        }

        public override void Shoot()
        {
            if (Time != 1 && Time != 20)
                return;
            // 3 + difficulty bullets 0.3 rad apart, aimed at the player when the shot began.
            int n = 3 + (int)Difficulty;
            double d = Direction - 0.3 * (n - 1) / 2;
            for (int i = 0; i < n; i++)
            {
                new BaseBullet_Touhou(StageData, "bullet21_1", OriginalPosition, 2f + Time / 20f, d, 1) { Region = 8 };
                d += 0.3;
            }
            StageData.SoundPlay("se_tan02.wav");
        }
    }
}
