using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 撒花「向日葵天降」: sunflowers drift down from the top edge while the boss scatters petals
    /// that arc up and fall back (BulletGravity).
    /// </summary>
    class SpellCard02_02 : BaseSpellCard
    {
        public SpellCard02_02(StageDataPackage StageData)
            : base(StageData)
        { }

        public override void Shoot()
        {
            if (Time == 1)
            {
                new EmitterSaveEnegy3D(StageData, OriginalPosition, Color.Red);
                StageData.SoundPlay("se_ch02.wav");
            }
            if (Time <= 50)
                return;

            // A sunflower every 40 frames, 10 fewer per level, from a random x above the field,
            // falling within 0.2 rad of straight down. From Normal up they fire (Sunflower03).
            if (Time % (40 - 10 * (int)Difficulty) == 0)
            {
                PointF fp = new PointF(Ran.Next(20, BoundRect.Width - 20), -30);
                double di = Math.PI / 2 + Ran.Next(-20, 21) / 100f;
                EnemyPlane_Sunflower bp = ((int)Difficulty < 1)
                    ? new EnemyPlane_Sunflower(StageData, "Sunflower00", fp, 1.5f, di)
                    : new EnemyPlane_Sunflower03(StageData, "Sunflower00", fp, 1.5f, di);
                bp.Region = 32;
                bp.AngularVelocityDegree = 3;
                bp.Scale = 0.2f;
                bp.ScaleVelocity = 0.05f;
                bp.MaxScale = 1f;
                bp.GhostingColor = Color.Red;
                bp.GhostingCount = 10;
            }

            // Every 90 frames the boss throws 10 + 4 × difficulty petals upward, spread over
            // 120°; they fall back under gravity.
            if (Time % 90 == 45)
            {
                OriginalPosition = Boss.OriginalPosition;
                int n = 10 + 4 * (int)Difficulty;
                for (int i = 0; i < n; i++)
                {
                    double d = -Math.PI / 2 - Math.PI / 3 + 2 * Math.PI / 3 * i / (n - 1);
                    BulletGravity petal = new BulletGravity(StageData, "bullet4_3", OriginalPosition, 2f + Ran.Next(10) / 10f, d);
                    petal.Region = 3;
                    petal.OutsideRegion = 150;
                }
                StageData.SoundPlay("se_tan02.wav");
            }
        }
    }
}
