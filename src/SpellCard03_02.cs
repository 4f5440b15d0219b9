using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 投钱「一掷千金」: the boss flings coins that arc up and rain down (BulletGravity), and
    /// every 100 frames throws an aimed ring of coins.
    /// </summary>
    class SpellCard03_02 : BaseSpellCard
    {
        public SpellCard03_02(StageDataPackage StageData)
            : base(StageData)
        {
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
            if (Time == 1)
            {
                new EmitterSaveEnegy3D(StageData, OriginalPosition, Color.OrangeRed);
                StageData.SoundPlay("se_ch02.wav");
            }
            if (Time <= 50)
                return;

            // Every 6 frames, 2 + difficulty coins tossed up to 70° either side of straight up at
            // speed 1.5 to 3.4. Some rise above the field before they fall, hence OutsideRegion.
            if (Time % 6 == 0)
            {
                for (int i = 0; i < (int)Difficulty + 2; i++)
                {
                    BulletGravity coin = new BulletGravity(StageData, "bullet24_5", OriginalPosition,
                        1.5f + Ran.Next(20) / 10f, -Math.PI / 2 + Ran.Next(-70, 71) * Math.PI / 180);
                    coin.Region = 4;
                    coin.OutsideRegion = 150;
                }
                StageData.SoundPlay("se_kira01.wav");
            }

            // The aimed ring of 12 + 4 × difficulty coins slows, then comes on faster.
            if (Time % 100 == 0)
            {
                int n = 12 + 4 * (int)Difficulty;
                double d = GetDirection(MyPlane);
                for (int i = 0; i < n; i++)
                {
                    Bullet_Touhou_01 a = new Bullet_Touhou_01(StageData, "bullet13_2", OriginalPosition, 3f, d, 14);
                    a.AngularVelocityDegree = 1f;
                    a.Time1 = 30;
                    a.Velocity1 = 1f;
                    a.Time2 = 60;
                    a.Velocity2 = 2.5f + (int)Difficulty / 3f;
                    d += 2 * Math.PI / n;
                }
                Boss.OnAction = 40;
                StageData.SoundPlay("se_tan00a.wav");
            }
        }
    }
}
