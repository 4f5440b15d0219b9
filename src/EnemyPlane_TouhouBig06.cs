/*
 * A large fairy that crosses the screen on a curve set by the caller and fires rotating bursts
 * every 12 ticks. Shoot spreads numAngle arms from the angle D, two bullets an arm, and then turns
 * D by 0.2 rad the same way as the plane turns, so the pattern spins with the flight. HealthPoint
 * is 1000.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 大妖精06：曲がりながら横切り（DirectionVelocityDegreeは呼び出し側が決める）、回転弾を撒く。
    /// </summary>
    class EnemyPlane_TouhouBig06 : EnemyPlane_TouhouBig
    {
        /// <summary>
        /// First arm's angle for the next volley, starting straight down; kept between volleys.
        /// </summary>
        private double D = Math.PI / 2;

        public EnemyPlane_TouhouBig06(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 1000;
        }

        public override void Shoot()
        {
            // Volleys every 12 ticks from tick 30 to 240.
            if (Time % 12 != 0 || Time < 30 || Time > 240)
            {
                return;
            }
            int numAngle;
            // Easy 3 arms, Normal 4, Hard 6; any other level falls to the default of 8.
            switch (Difficulty)
            {
                case DifficultLevel.Easy:
                    numAngle = 3;
                    break;
                case DifficultLevel.Normal:
                    numAngle = 4;
                    break;
                case DifficultLevel.Hard:
                    numAngle = 6;
                    break;
                default:
                    numAngle = 8;
                    break;
            }
            // ColorType times four plus two picks the colour, e.g. ColorType 2 gives 10.
            int c = ColorType * 4 + 2;
            double angle = D;
            for (int i = 0; i < numAngle; i++)
            {
                // Two bullets per arm, the second slower.
                for (int j = 0; j < 2; j++)
                {
                    // Speeds 2 and 1.5 for the two bullets; from Hard up both get 0.5 more, giving
                    // 2.5 and 2.
                    BaseBullet_Touhou B = new BaseBullet_Touhou(StageData, "bullet4_" + c, OriginalPosition, 2f - j * 0.5f, angle, (byte)c);
                    B.Region = 2;
                    if (Difficulty >= DifficultLevel.Hard)
                    {
                        B.Velocity += 0.5f;
                    }
                }
                // 2π/numAngle keeps the arms even, e.g. 60° apart at Hard.
                angle += 2 * Math.PI / numAngle;
            }
            // The spin follows the way the plane turns.
            D += DirectionVelocityDegree < 0 ? -0.2 : 0.2;
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
