using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 水符「三途河之水」 (Hard and Lunatic; SpellCard03_01A below): the river sprays from the
    /// bottom edge, throws fountains of bullets that fall back, and lightning strikes from above.
    /// </summary>
    class SpellCard03_01B : BaseSpellCard
    {
        public SpellCard03_01B(StageDataPackage StageData)
            : base(StageData)
        {
        }

        public override void Shoot()
        {
            if (Time % 140 == 0)
            {
                StageData.SoundPlay("water001.wav");
            }
            // Spray as in SpellCard03_01A: ten particles a frame from below the bottom edge.
            for (int i = 0; i < 10; i++)
            {
                new ParticleWater(StageData,
                    new PointF(Ran.Next(BoundRect.Left, BoundRect.Right), BoundRect.Bottom + 30), Ran.Next(1, 7), -Math.PI / 2 - 1 + Ran.Next(20) / 10f);
            }
            if (Time <= 100)
                return;

            // Every 70 frames a fountain at a random x of the bottom edge: 12 + 6 × difficulty
            // bullets within 0.8 rad of straight up, pulled back down by Ay.
            if (Time % 70 == 1)
            {
                StageData.SoundPlay("water000.wav");
                PointF p = new PointF(Ran.Next(40, BoundRect.Width - 40), BoundRect.Height);
                int bulletCount = 12 + 6 * (int)Difficulty;
                for (int count = 0; count < bulletCount; count++)
                {
                    double direction = -Math.PI / 2 - 0.8 + 1.6 * count / (bulletCount - 1);
                    new BaseBullet_Touhou(StageData, "bullet21_4", p, 3f + Ran.Next(15) / 10f, direction, 7)
                    { Ay = 0.02f, Region = 8 };
                }
            }

            // Every 120 frames, difficulty − 1 bolts strike straight down, the first near the
            // player.
            if (Time % 120 == 60)
            {
                for (int i = 0; i < (int)Difficulty - 1; i++)
                {
                    float x = (i == 0) ? MyPlane.OriginalPosition.X + Ran.Next(-60, 61) : Ran.Next(20, BoundRect.Width - 20);
                    new BulletThunder(StageData, new PointF(x, 0), 0, Math.PI / 2);
                }
            }
        }
    }
}
