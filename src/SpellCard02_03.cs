using System;
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 爆破「向日葵炸弹」: the boss throws sunflowers that stop and, unless shot down first, burst
    /// into rings of bullets.
    /// </summary>
    class SpellCard02_03 : BaseSpellCard
    {
        private List<EnemyPlane_Sunflower> flowers = new List<EnemyPlane_Sunflower>();

        public SpellCard02_03(StageDataPackage StageData)
            : base(StageData)
        { }

        public override void Shoot()
        {
            // Every 150 frames: a charge at 30, then at 80 three + difficulty sunflowers thrown
            // out evenly from a random angle. They stop after 40 frames.
            if (Time % 150 == 30)
            {
                OriginalPosition = Boss.OriginalPosition;
                new EmitterSaveEnegy3D(StageData, OriginalPosition, Color.Red);
                StageData.SoundPlay("se_ch02.wav");
            }
            else if (Time % 150 == 80)
            {
                int n = 3 + (int)Difficulty;
                double D = Ran.Next(360) * Math.PI / 180;
                for (int i = 0; i < n; i++)
                {
                    EnemyPlane_Sunflower ES = new EnemyPlane_Sunflower(StageData, "Sunflower00", OriginalPosition, 3f, D);
                    ES.Region = 32;
                    ES.AngularVelocityDegree = 3;
                    ES.VelocityDictionary.Add(40, 0);
                    ES.Scale = 0.2f;
                    ES.ScaleVelocity = 0.05f;
                    ES.MaxScale = 1;
                    flowers.Add(ES);
                    D += 2 * Math.PI / n;
                }
                StageData.SoundPlay("se_tan02.wav");
            }

            // 100 frames after the throw, each sunflower still alive bursts into a ring of
            // 16 + 4 × difficulty bullets.
            foreach (EnemyPlane_Sunflower f in flowers.ToArray())
            {
                if (f.Time < 100)
                    continue;
                flowers.Remove(f);
                if (!EnemyPlaneList.Contains(f))
                    continue;
                int n = 16 + 4 * (int)Difficulty;
                double d = f.GetDirection(MyPlane);
                for (int i = 0; i < n; i++)
                {
                    Bullet_Touhou_01 b = new Bullet_Touhou_01(StageData, "bullet2_13", f.OriginalPosition, 4f, d, 13);
                    b.Region = 3;
                    b.Time1 = 20;
                    b.Velocity1 = 1.5f + (int)Difficulty / 3f;
                    d += 2 * Math.PI / n;
                }
                f.GiveEndEffect();
                EnemyPlaneList.Remove(f);
                StageData.SoundPlay("se_enep02.wav");
            }
        }
    }
}
