using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 硬币弹幕, harder: Boss_KomachiShoot02B's random coins plus tossed coins that fall back under
    /// gravity. It follows the boss and has no LifeTime: the phase's BulletRemover2 ends it.
    /// </summary>
    class Boss_KomachiShoot03 : BaseBulleEmitter
    {
        public Boss_KomachiShoot03(StageDataPackage StageData)
            : base(StageData)
        {
            if (Boss != null)
            {
                OriginalPosition = Boss.OriginalPosition;
            }
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Boss == null)
                return;
            OriginalPosition = Boss.OriginalPosition;
        }

        public override void Shoot()
        {
            // Every 8 frames, 2 + difficulty coins in random directions that slow to 1.5.
            if (Time % 8 == 0)
            {
                for (int i = 0; i < (int)Difficulty + 2; i++)
                {
                    Bullet_Touhou_01 a = new Bullet_Touhou_01(StageData, "bullet13_2", OriginalPosition,
                        3f, Ran.Next(360) * Math.PI / 180, 14);
                    a.AngularVelocityDegree = 1f;
                    a.Time1 = 20;
                    a.Velocity1 = 1.5f;
                }
                StageData.SoundPlay("se_tan00a.wav");
            }
            // Every 30 frames, 3 + difficulty coins tossed up to 60° either side of straight up.
            // They may rise above the field before they fall, hence the wide OutsideRegion.
            if (Time % 30 == 15)
            {
                for (int i = 0; i < (int)Difficulty + 3; i++)
                {
                    BulletGravity coin = new BulletGravity(StageData, "bullet24_5", OriginalPosition,
                        1.5f + Ran.Next(10) / 10f, -Math.PI / 2 + Ran.Next(-60, 61) * Math.PI / 180);
                    coin.Region = 4;
                    coin.OutsideRegion = 150;
                }
                StageData.SoundPlay("se_kira01.wav");
            }
        }
    }
}
