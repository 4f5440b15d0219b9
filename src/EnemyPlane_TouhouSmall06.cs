/*
 * Two enemy types fire a short sweeping burst at MyPlane during their first 40 ticks and switch to
 * a second destination at Time 150. Shoot aims on tick 0 or 1, may fire on ticks 2 to 20, and
 * stays silent from then on. The base type sweeps its stream from one side of the aim to the
 * other; the M type runs the same sequence with the sweep reversed, using its own copies of the
 * aim fields.
 */
namespace Shooting
{
    class EnemyPlane_TouhouSmall06 : EnemyPlane_TouhouSmall
    {
        /// <summary>
        /// D holds the aim taken at the start of the burst, and di holds the heading of the next
        /// bullet, carried from one Shoot call to the next.
        /// </summary>
        double D;
        double di;
        private System.Drawing.PointF destPoint2;
        public System.Drawing.PointF DestPoint2
        {
            get { return destPoint2; }
            set { destPoint2 = value; }
        }
        public EnemyPlane_TouhouSmall06(StageDataPackage StageData, string EnemyName, System.Drawing.PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 100;
            ItemCount = 3;
        }
        public override void Ctrl()
        {
            base.Ctrl();
            // This fires only on the single tick when Time equals 150: the enemy speeds up to 5
            // and adopts DestPoint2 as its DestPoint.
            if (Time == 150)
            {
                Velocity = 5;
                DestPoint = DestPoint2;
            }
        }
        public override void Shoot()
        {
            if (Time > 39)
            {
                return;
            }
            // Add is the number of shots in the sweep and Interval the gap between them. With
            // Difficulty cast to 1, Add is 4 and Interval is 20 / 4 = 5, so shots fall at Time 5,
            // 10, 15 and 20.
            int Add = 1 + (int)Difficulty * 3;
            int Interval = 20 / Add;
            double AssignDirection = 0.05f;
            // ColorType 0, 1 and 2 give 3, 7 and 11; ColorType 3 and above are capped at 14.
            int C = ColorType * 4 + 3;
            if (C > 14)
            {
                C = 14;
            }
            if (Time % 40 == 1 || Time % 40 == 0)
            {
                D = GetDirection(MyPlane);
                di = D;
                // The sweep starts half its width before the aim; with Add 4 that is about 0.05 *
                // 4 / 2 = 0.1 radians.
                di -= AssignDirection * Add / 2;
                return;
            }
            else if (Time % 40 > 20)
            {
                return;
            }

            if (Time % Interval == 0)
            {
                Bullet_Touhou_01 B1 = new Bullet_Touhou_01(StageData, @"bullet4_" + C.ToString(), OriginalPosition, 2.5f, di, (byte)C);
                B1.AngleDegree = 180;
                StageData.SoundPlay(@"se_tan00a.wav");
                di += AssignDirection;
                // Every fourth interval (Time 20 in the example) adds a slower second bullet on
                // the already advanced heading.
                if (Time % (4 * Interval) == 0)
                {
                    Bullet_Touhou_01 B2 = new Bullet_Touhou_01(StageData, @"bullet2_" + C.ToString(), OriginalPosition, 2.4f, di, (byte)C);
                    B2.AngleDegree = 180;

                }


            }
        }
    }
    class EnemyPlane_TouhouSmall06M : EnemyPlane_TouhouSmall06
    {
        double D;
        double di;
        public EnemyPlane_TouhouSmall06M(StageDataPackage StageData, string EnemyName, System.Drawing.PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        { }
        public override void Shoot()
        {
            if (Time > 39)
            {
                return;
            }
            int Add = 1 + (int)Difficulty * 3;
            int Interval = 20 / Add;
            double AssignDirection = 0.05f;
            int C = ColorType * 4 + 3;
            if (C > 14)
            {
                C = 14;
            }
            if (Time % 40 == 1 || Time % 40 == 0)
            {
                D = GetDirection(MyPlane);
                di = D;
                // The sweep starts past the aim on the opposite side and steps back, mirroring the
                // base type.
                di += AssignDirection * Add / 2;
                return;
            }
            else if (Time % 40 > 20)
            {
                return;
            }

            if (Time % Interval == 0)
            {
                Bullet_Touhou_01 B1 = new Bullet_Touhou_01(StageData, @"bullet4_" + C.ToString(), OriginalPosition, 2.5f, di, (byte)C);
                B1.AngleDegree = 180;
                StageData.SoundPlay(@"se_tan00a.wav");
                di -= AssignDirection;
                if (Time % (4 * Interval) == 0)
                {
                    Bullet_Touhou_01 B2 = new Bullet_Touhou_01(StageData, @"bullet2_" + C.ToString(), OriginalPosition, 2.4f, di, (byte)C);
                    B2.AngleDegree = 180;

                }


            }
        }
    }
}
