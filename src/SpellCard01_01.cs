/*
 * This spell card shows a charge effect at Time 1, waits 50 ticks, and then fires rings of
 * Bullet_Touhou_01_02 bullets from 20 units around OriginalPosition whenever Time % Interval is 8.
 * Difficulty sets both the ring size and the companion bullets. Above Normal, a slower bullet
 * rides with every fourth spoke, and the interval shortens after a second charge. At Normal and
 * below, each spoke gets a partner mirrored across angle 0.
 */
namespace Shooting
{
    class SpellCard01_01 : BaseSpellCard
    {
        /// <summary>
        /// The late speed-up is timed from TimeStart on TimeMain, not from Time.
        /// </summary>
        int timeStart;
        public int TimeStart
        {
            get { return timeStart; }
            set { timeStart = value; }
        }
        public SpellCard01_01(StageDataPackage StageData)
            : base(StageData)
        { }
        public override void Shoot()
        {
            if (Time == 1)
            {
                new EmitterSaveEnegy3D(StageData, OriginalPosition, System.Drawing.Color.DeepSkyBlue);
                StageData.SoundPlay(@"se_ch02.wav");
            }
            if (Time <= 50)
            {
                return;
            }
            int Interval = 23;
            if (Difficulty > DifficultLevel.Normal)
            {
                // The yellow charge at offset 4336 comes 40 ticks before the interval drops from
                // 23 to 19 once the offset passes 4376.
                if (TimeMain - TimeStart > 4376)
                {
                    Interval = 19;
                }
                if (TimeMain - TimeStart == 4336)
                {
                    new EmitterSaveEnegy3D(StageData, OriginalPosition, System.Drawing.Color.Yellow);
                    StageData.SoundPlay(@"se_ch02.wav");
                }
            }
            if (Time % Interval == 8)
            {
                // With Difficulty cast to 2, for example, each ring has 5 * 2^2 = 20 bullets.
                int shootCount = 5 * (int)System.Math.Pow(2, (int)Difficulty);
                int centerDistance = 20;
                double D = Direction;
                System.Drawing.PointF StartPoint;
                for (int i = 0; i < shootCount; i++)
                {
                    StartPoint = new System.Drawing.PointF(
                        (float)(OriginalPosition.X + centerDistance * System.Math.Cos(D)),
                        (float)(OriginalPosition.Y + centerDistance * System.Math.Sin(D))
                        );
                    Bullet_Touhou_01 B = new Bullet_Touhou_01_02(StageData, "bullet21_6", StartPoint,
                        4f,
                        D, 13);
                    B.Region = 8;
                    B.Time1 = 25;
                    // Velocity1 swings between 1 and 3 in five lobes around the ring; a bullet
                    // π/10 past Direction gets 2 + sin(π/2) = 3.
                    B.Velocity1 = 2f + (float)System.Math.Sin((D - Direction) * 5);
                    B.SizeValue = 48;
                    B.LifeTime = 40;
                    ((Bullet_Touhou_01_02)B).SubBulletName = @"bullet4_13";
                    if (Difficulty > DifficultLevel.Normal)
                    {
                        // i % 4 == 1 picks spokes 1, 5, 9 and so on.
                        if (i % 4 == 1)
                        {
                            var B2 = new Bullet_Touhou_01(StageData, @"bullet1_13", StartPoint,
                                2f,
                                D, 13);
                            B2.Region = 3;
                        }
                    }
                    else
                    {
                        if (Difficulty == DifficultLevel.Easy)
                        {
                            // Negating D reflects the spoke across angle 0, so Easy gets a second
                            // ring of the same bullets mirrored; other levels up to Normal get
                            // plain bullets on the mirrored angles instead.
                            var B2 = new Bullet_Touhou_01_02(StageData, "bullet21_6", StartPoint,
                                4f,
                                -D, 13);
                            B2.Region = 8;
                            B2.Time1 = 25;
                            B2.Velocity1 = 2f + (float)System.Math.Sin((D - Direction) * 5);
                            B2.SizeValue = 48;
                            B2.LifeTime = 40;
                            B2.SubBulletName = @"bullet4_13";
                        }
                        else
                        {
                            var B2 = new Bullet_Touhou_01(StageData, @"bullet1_13", StartPoint,
                                2f,
                                -D, 13);
                            B2.Region = 3;

                        }

                    }
                    D += System.Math.PI * 2 / shootCount;
                }
                // The first spoke of each ring comes from Direction, and DirectionDegree advances
                // by 10 after every ring.
                DirectionDegree += 10;
                StageData.SoundPlay(@"se_tan01.wav");
            }
        }

    }
}
