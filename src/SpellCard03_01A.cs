/*
 * Each tick sprays 10 water particles upward from just below the bottom edge. After Time 100,
 * every 140 ticks a burst of three bullet rings comes from one point on the bottom edge. The two
 * fire rings grow with difficulty and reflect; the last ring of ten does not.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class SpellCard03_01A : BaseSpellCard
    {
        public SpellCard03_01A(StageDataPackage StageData)
            : base( StageData)
        {

        }

        public override void Shoot()
        {
            if (Time % 140 == 0)
            {
                StageData.SoundPlay("water001.wav");
            }

            for (int i = 0; i < 10; i++)
            {
                // Speed is 1 to 6 and heading is -π/2 - 1 + k/10 for k from 0 to 19, so every
                // particle stays within about one radian of -π/2.
                new ParticleWater(StageData, 
            new PointF(Ran.Next(BoundRect.Left, BoundRect.Right), BoundRect.Bottom + 30), Ran.Next(1, 7), -Math.PI / 2 - 1 + Ran.Next(20) / 10f);

            }
            if (Time == 35)
            {
                StageData.SoundPlay("water000.wav");                
            }

            if (Time > 100)
            {
                int bulletCount;
                PointF sendingPosition;
                if (Time % 140 == 1)
                {
                    // (int)Difficulty 0 gives 30 fast and 30 slow bullets; 3 gives 120 fast and 60
                    // slow.
                    bulletCount = 30 * ((int)Difficulty + 1);
                    double direction = Math.PI / 2;
                    // Only the first burst starts its fast ring at 0; every later burst starts it
                    // at π/2.
                    if (Time == 141 ) { direction = 0; }
                    for (int count = 0; count < bulletCount; count++)
                    {
                        // The burst point moves along the bottom as Time % 420 over 280. Time 141
                        // gives about half the width, 281 just past the right edge, and 421 the
                        // left edge.
                        sendingPosition = new PointF(BoundRect.Width * (Time % 420) / 280f, BoundRect.Height);
                        new Bullet_TouhouFire(StageData, 2,
                            sendingPosition, 4.1f, direction)
                        { Reflect = 1, ColorType = 7 , Ay = 0.02f};
                        direction += Math.PI * 2 / bulletCount;
                    }
                    direction = 0;
                    bulletCount = 20 + 10 * ((int)Difficulty + 1);
                    for (int count = 0; count < bulletCount; count++)
                    {
                        sendingPosition = new PointF(BoundRect.Width * (Time % 420) / 280f, BoundRect.Height);
                        new Bullet_TouhouFire(StageData, 2,
                            sendingPosition, 2.3f, direction)
                        { Reflect = 1, ColorType = 7, Ay = 0.02f};
                        direction += Math.PI * 2 / bulletCount;
                    }

                    // direction is not reset here. The slow ring has already added a full turn to
                    // it, so this ring starts at 2π, which is in effect 0.
                    bulletCount = 10;
                    for (int count = 0; count < bulletCount; count++)
                    {
                        sendingPosition = new PointF(BoundRect.Width * (Time % 420) / 280f, BoundRect.Height);
                        new BaseBullet_Touhou(StageData, "bullet21_4", sendingPosition, 1.8f, direction, 7
                            ) { Reflect = 0,  Ay = 0.02f,  Active = true };
                        direction += Math.PI * 2 / bulletCount;
                    }
                 }
            }
        }
       
    }
}
