/*
 * This boss enters from above the play area, wanders in a band near the top while firing, and
 * leaves upward after Time 1500. Ctrl moves it and takes a life once HealthPoint goes below zero;
 * when no lives remain it clears bullets and calls GiveEndEffect to drop items. TextureCtrl picks
 * a sprite frame from the horizontal speed Vx. Shoot reads Time to choose among five timed phases
 * of bullet rings, each ring aimed at MyPlane, with the ring size growing with Difficulty.
 */
namespace Shooting
{
    class BossElf01 : BaseBossTouhou
    {
        public BossElf01(StageDataPackage StageData)
            : base(StageData)
        {
            // Row 0 of the 2-by-3 grid holds the frames used when nearly still, and row 1 the
            // frames used while moving sideways. TextureCtrl indexes the columns by IndexX.
            TextureObject[,] TO = new TextureObject[2, 3];
            TO[0, 0] = TextureObjectDictionary["BossElf01-00"];
            TO[0, 1] = TextureObjectDictionary["BossElf01-01"];
            TO[0, 2] = TextureObjectDictionary["BossElf01-02"];
            TO[1, 0] = TextureObjectDictionary["BossElf01-10"];
            TO[1, 1] = TextureObjectDictionary["BossElf01-11"];
            TO[1, 2] = TextureObjectDictionary["BossElf01-12"];
            TxtureObjects = TO;
            TxtureObject = TxtureObjects[0, 0];
            // The boss starts 20 units above the top edge at the horizontal centre, with its first
            // DestPoint 150 units down.
            OriginalPosition = new System.Drawing.PointF(BoundRect.Width / 2, -20);
            DestPoint = new System.Drawing.Point(BoundRect.Width / 2, 150);
            MaxHP = 12000;
            HealthPoint = MaxHP;
            Life = 1;
            Region = 20;
            Velocity = 7;
            SpellTime = 1500;
            LifeTime = 1600;
            OnSpell = false;
            SetBossLifeLineTex();
        }
        public override void Ctrl()
        {
            base.Ctrl();
            // Up to Time 1500 the boss wanders within a band running from 100 units inside each
            // side and from 70 to 180 units below the top. After that it heads for a point 100
            // units above the top at speed 3, and the background warp is switched off on every
            // such tick.
            if (Time <= 1500)
            {
                RandomMove(160, 70, 2f, new System.Drawing.Rectangle(100, 70, BoundRect.Width - 200, 110));

            }
            else
            {
                DestPoint = new System.Drawing.PointF(BoundRect.Width / 2, -100);
                Velocity = 3;
                MoveToPoint(DestPoint);
                Background3D.WarpEnabled = false;

            }
            // Only a negative HealthPoint costs a life, so exactly zero does not. With Life set to
            // 1, the first such tick drops Life to zero, clears bullets from OriginalPosition and
            // gives the end effect.
            if (HealthPoint < 0)
            {
                Life -= 1;
                if (Life <= 0)
                {
                    new BulletRemover2(StageData, OriginalPosition);
                    GiveEndEffect(); 
                }            
           }
        }



        public override void TextureCtrl()
        {
            // Iy records the row as a signed value before the update: positive when mirrored,
            // negative otherwise. This lets the check below catch a change of row or of facing.
            // Row 0 gives 0 either way, so turning while still does not count.
            int Iy = Mirrored ? IndexY : -IndexY;
            // Horizontal speed beyond ±0.05 selects the moving row and sets the facing. Beyond
            // magnitudes of 1.5 and 3 the column steps to 1 and then 2; for example, Vx = -2 gives
            // mirrored, row 1, column 1.
            if (Vx < -0.05f)
            {
                Mirrored = true;
                IndexY = 1;
                if (Vx < -3f)
                {
                    IndexX = 2;
                }
                else if (Vx < -1.5f)
                {
                    IndexX = 1;
                }
                else
                {
                    IndexX = 0;
                }
            }
            else if (Vx > 0.05f)
            {
                Mirrored = false;
                IndexY = 1;
                if (Vx > 3f)
                {
                    IndexX = 2;
                }
                else if (Vx > 1.5f)
                {
                    IndexX = 1;
                }
                else
                {
                    IndexX = 0;
                }
            }
            else
            {
                IndexY = 0;
                // While nearly still, the column cycles 0, 1, 2 every 8 ticks; Time 10 gives 10 %
                // 24 / 8 = 1.
                IndexX = Time % 24 / 8;
            }
            // When the signed row changes, the column restarts at 0 for that tick. Going from
            // still to Vx = -4 therefore shows column 0 first, and column 2 from the next tick on.
            if (Iy != (Mirrored ? IndexY : -IndexY))
            {
                IndexX = 0;
            }

            // This keeps the column within the three columns of TxtureObjects.
            if (IndexX > 2)
            {
                IndexX = 2;
            }
            TxtureObject = TxtureObjects[IndexY, (int)IndexX];

        }
        public override void Shoot()
        {
            // If Difficulty casts to 1, for example, the base count is 5, and the first three
            // phases fire 7 spokes per ring.
            int shootCountBasis = 3 + (int)Difficulty * 2;
            // Every ring starts aimed at MyPlane, and each bullet spawns 30 units from
            // OriginalPosition along its own spoke angle.
            double angle = GetDirection(MyPlane);
            // Within a phase, a ring goes out every 40 ticks. The phases are separated by silent
            // gaps: 160 to 180, 340 to 380, 540 to 560 and 720 to 760.
            if (Time < 160)
            {
                shootCountBasis += 2;
                if (Time % 40 == 0)
                {
                    for (int i = 0; i < shootCountBasis; i++)
                    {
                        System.Drawing.PointF localStartPoint = new System.Drawing.PointF(
                            (float)(OriginalPosition.X + 30 * System.Math.Cos(angle)),
                            (float)(OriginalPosition.Y + 30 * System.Math.Sin(angle))
                        );
                        var B1 = new BaseBullet_Touhou(StageData, @"bullet1_10", localStartPoint,
                          2.5f,
                         angle,
                         10);
                        B1.Region = 3;

                        angle += System.Math.PI * 2 / shootCountBasis;
                    }
                    StageData.SoundPlay(@"se_tan01.wav");
                }
            }
            else if (180 < Time && Time < 340)
            {
                shootCountBasis += 2;
                // The lower bound is exclusive, so tick 180 itself never fires, and rings go out
                // at 220, 260 and 300; the next phase likewise fires at 420, 460 and 500.
                if ((Time - 180) % 40 == 0)
                {
                    for (int i = 0; i < shootCountBasis; i++)
                    {
                        System.Drawing.PointF localStartPoint = new System.Drawing.PointF(
                            (float)(OriginalPosition.X + 30 * System.Math.Cos(angle)),
                            (float)(OriginalPosition.Y + 30 * System.Math.Sin(angle))
                        );
                        var B1 = new BaseBullet_Touhou(StageData, @"bullet1_10", localStartPoint,
                          2.5f,
                         angle,
                         10);
                        B1.Region = 3;

                        angle += System.Math.PI * 2 / shootCountBasis;
                    }
                    StageData.SoundPlay(@"se_tan01.wav");
                }
            }
            else if (380 < Time && Time < 540)
            {
                shootCountBasis += 2;
                if ((Time - 380) % 40 == 0)
                {
                    for (int i = 0; i < shootCountBasis; i++)
                    {
                        System.Drawing.PointF localStartPoint = new System.Drawing.PointF(
                            (float)(OriginalPosition.X + 30 * System.Math.Cos(angle)),
                            (float)(OriginalPosition.Y + 30 * System.Math.Sin(angle))
                        );
                        var B1 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.5f,
                         angle,
                         10);
                        B1.Region = 3;

                        // The three bullets share a start point and heading but differ in speed
                        // (2.5, 2.3, 2.1), so each spoke stretches into a short line.
                        var B2 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.3f,
                         angle,
                         10);
                        B2.Region = 3;

                        var B3 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.1f,
                         angle,
                         10);
                        B3.Region = 3;


                        angle += System.Math.PI * 2 / shootCountBasis;
                    }
                    StageData.SoundPlay(@"se_tan01.wav");
                }
            }
            else if (560 < Time && Time < 720)
            {
                // This phase drops the +2, so each ring uses the base count only.
                if ((Time - 560) % 40 == 0)
                {
                    for (int i = 0; i < shootCountBasis; i++)
                    {
                        System.Drawing.PointF localStartPoint = new System.Drawing.PointF(
                            (float)(OriginalPosition.X + 30 * System.Math.Cos(angle)),
                            (float)(OriginalPosition.Y + 30 * System.Math.Sin(angle))
                        );
                        var B1 = new BaseBullet_Touhou(StageData, @"bullet1_10", localStartPoint,
                          2.7f,
                         angle,
                         10);
                        B1.Region = 3;

                        angle += System.Math.PI * 2 / shootCountBasis;
                    }
                    // The first loop adds 2π in total, so angle is back at the aim. Each step here
                    // starts one trio 0.2 to one side heading 0.3 toward the other, and a second
                    // trio the mirror way, so the two trios cross in front of each spoke.
                    for (int i = 0; i < shootCountBasis; i++)
                    {
                        System.Drawing.PointF localStartPoint = new System.Drawing.PointF(
                            (float)(OriginalPosition.X + 30 * System.Math.Cos(angle + 0.2f)),
                            (float)(OriginalPosition.Y + 30 * System.Math.Sin(angle + 0.2f))
                        );
                        var B1 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.5f,
                         angle - 0.3f,
                         10);
                        B1.Region = 3;

                        var B2 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.3f,
                         angle - 0.3f,
                         10);
                        B2.Region = 3;

                        var B3 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.1f,
                         angle - 0.3f,
                         10);
                        B3.Region = 3;
                        localStartPoint = new System.Drawing.PointF(
                            (float)(OriginalPosition.X + 30 * System.Math.Cos(angle - 0.2f)),
                            (float)(OriginalPosition.Y + 30 * System.Math.Sin(angle - 0.2f))
                        );

                        var B4 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.5f,
                         angle + 0.3f,
                         10);
                        B4.Region = 3;

                        var B5 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.3f,
                         angle + 0.3f,
                         10);
                        B5.Region = 3;

                        var B6 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.1f,
                         angle + 0.3f,
                         10);
                        B6.Region = 3;




                        angle += System.Math.PI * 2 / shootCountBasis;
                    }
                    StageData.SoundPlay(@"se_tan01.wav");
                }
            }
            else if (760 < Time && Time < 1520)
            {
                if ((Time - 760) % 40 == 0)
                {
                    // Volleys fall at 800, 840 and so on up to 1480. (Time - 720) % 80 equals
                    // (Time - 760 + 40) % 80, so it is true at 800, 880 and every other volley;
                    // those rings are turned by half a spoke spacing, interleaving with the ones
                    // between.
                    if ((Time - 720) % 80 == 0)
                    {
                        angle += System.Math.PI / shootCountBasis;

                    }
                    for (int i = 0; i < shootCountBasis; i++)
                    {
                        System.Drawing.PointF localStartPoint = new System.Drawing.PointF(
                            (float)(OriginalPosition.X + 30 * System.Math.Cos(angle)),
                            (float)(OriginalPosition.Y + 30 * System.Math.Sin(angle))
                        );
                        var B1 = new BaseBullet_Touhou(StageData, @"bullet1_10", localStartPoint,
                          2.7f,
                         angle,
                         10);
                        B1.Region = 3;

                        angle += System.Math.PI * 2 / shootCountBasis;

                    }
                    for (int i = 0; i < shootCountBasis; i++)
                    {
                        System.Drawing.PointF localStartPoint = new System.Drawing.PointF(
                            (float)(OriginalPosition.X + 30 * System.Math.Cos(angle + 0.2f)),
                           (float)(OriginalPosition.Y + 30 * System.Math.Sin(angle + 0.2f))
                        );
                        // Unlike the previous phase, the trio headings fan out by 0.1, 0.2 and
                        // 0.3, with slower bullets turned further, so each trio spreads sideways
                        // as well as along the spoke.
                        var B1 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.5f,
                         angle - 0.1f,
                         10);
                        B1.Region = 3;

                        var B2 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.3f,
                         angle - 0.2f,
                         10);
                        B2.Region = 3;

                        var B3 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2f,
                         angle - 0.3f,
                         10);
                        B3.Region = 3;
                        localStartPoint = new System.Drawing.PointF(
                            (float)(OriginalPosition.X + 30 * System.Math.Cos(angle - 0.2f)),
                           (float)(OriginalPosition.Y + 30 * System.Math.Sin(angle - 0.2f))
                        );

                        var B4 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.5f,
                         angle + 0.1f,
                         10);
                        B4.Region = 3;

                        var B5 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2.3f,
                         angle + 0.2f,
                         10);
                        B5.Region = 3;

                        var B6 = new BaseBullet_Touhou(StageData, @"bullet4_10", localStartPoint,
                          2f,
                         angle + 0.3f,
                         10);
                        B6.Region = 3;
                        angle += System.Math.PI * 2 / shootCountBasis;

                    }
                    StageData.SoundPlay(@"se_tan01.wav");
                }
            }
        }
        /// <summary>
        /// Spawns the small end effect in two colours, then 10 power items and 15 score items. Each
        /// item is placed at OriginalPosition plus offsets from Ran.Next(-49, 50) on both axes.
        /// </summary>
        public override void GiveEndEffect()
        {
            new EndBoss_Touhou_Small(StageData, OriginalPosition, System.Drawing.Color.LightYellow, System.Drawing.Color.Green);
            System.Drawing.PointF dropPoint;
            for (int i = 0; i < 10; i++)
            {
                dropPoint = new System.Drawing.PointF(OriginalPosition.X + Ran.Next(-49, 50), OriginalPosition.Y + Ran.Next(-49, 50));
                new PowerItem_Touhou(StageData, dropPoint);
            }
            for (int i = 0; i < 15; i++)
            {
                dropPoint = new System.Drawing.PointF(OriginalPosition.X + Ran.Next(-49, 50), OriginalPosition.Y + Ran.Next(-49, 50));
                new ScoreItem_Touhou(StageData, dropPoint);
            }

        }
    }
}
