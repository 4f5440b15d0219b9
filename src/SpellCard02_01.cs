/*
 * Fires groups of three sunflower enemies on a 240-tick cycle. A red charge effect plays at tick
 * 0, and at tick 50 comes a group whose first flower heads away from MyPlane. Hard and above
 * repeat this half a cycle later, with the first flower aimed at MyPlane. ShootFlower spaces the
 * three flowers 120 degrees apart around a jittered base angle and spawns each 5 units out.
 */
namespace Shooting
{
    class SpellCard02_01 : BaseSpellCard
    {
        public SpellCard02_01(StageDataPackage StageData)
            : base(StageData)
        { }
        public override void Shoot()
        {
            if (Time % 240 == 0)
            {
                new EmitterSaveEnegy3D(StageData, OriginalPosition, System.Drawing.Color.Red);
                StageData.SoundPlay(@"se_ch02.wav");
            }
            if (Time % 240 == 50)
            {
                ShootFlower(System.Math.PI);

            }
            if (Difficulty >= DifficultLevel.Hard)
            {
                if (Time % 240 == 120)
                {
                    new EmitterSaveEnegy3D(StageData, OriginalPosition, System.Drawing.Color.Red);
                    StageData.SoundPlay(@"se_ch02.wav");
                }
                if (Time % 240 == 170)
                {
                    ShootFlower(0);
                }
            }

        }
        private void ShootFlower(double angle)
        {
            int flowerCount = 3;
            int centerDistance = 5;

            // The base angle is the aim plus the given offset plus Ran.Next(-9, 10) / 100 radians,
            // so the group's alignment varies slightly from volley to volley.
            double D = GetDirection(MyPlane) + angle + Ran.Next(-9, 10) / 100f;
            System.Drawing.PointF StartPoint;
            for (int j = 0; j < flowerCount; j++)
            {
                StartPoint = new System.Drawing.PointF((float)(OriginalPosition.X + centerDistance * System.Math.Cos(D)), (float)(OriginalPosition.Y + centerDistance * System.Math.Sin(D)));
                EnemyPlane_Sunflower01 ES = new EnemyPlane_Sunflower01(StageData, "Sunflower00", StartPoint, 2.5f, D);
                ES.Region = 32;
                ES.AngularVelocityDegree = 3;
                ES.Accelerate = 0.2f;
                ES.MaxVelocity = 4;
                ES.Scale = 0.2f;
                ES.ScaleVelocity = 0.05f;
                ES.MaxScale = 1;
                ES.GhostingColor = System.Drawing.Color.Red;
                ES.GhostingCount = 20;
                D += System.Math.PI * 2 / flowerCount;
            }
            StageData.SoundPlay(@"se_tan02.wav");
        }
    }
}
