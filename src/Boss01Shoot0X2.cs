/*
 * Every eighth tick this emitter fires a ring of ten bullets from a position copied from Boss when
 * it is built. Each start point sits 60 units from that centre. Each bullet is steered toward a
 * point 30 units past its start along a second angle, which begins at MyPlane's direction and
 * steps through five evenly spaced directions.
 */
namespace Shooting
{
    class Boss01Shoot0X2 : BaseBulleEmitter
    {
        public Boss01Shoot0X2(StageDataPackage StageData)
            : base(StageData)
        {
            // With no Boss, the position is never copied, and the emitter keeps whatever
            // OriginalPosition the base constructor left.
            if (Boss == null)
            {
                return;
            }
            OriginalPosition = Boss.OriginalPosition;
        }
        public override void Shoot()
        {
            if (Time % 8 != 0)
            {
                return;
            }
            int shootcount = 10;
            int aimCount = 5;
            int centerDistance = 60;
            int bulletdistance = 30;
            // The ring's starting angle drifts by Time/100 radians, so at Time 200 the ring is
            // turned 2 radians past Direction.
            double D = Direction + Time / 100f;
            double D2 = GetDirection(MyPlane);
            // Shoot only gets past the guard on multiples of 8, so Time % 16 is 0 or 8. The colour
            // therefore alternates 0, 1 between volleys, and the last constructor argument becomes
            // 2 or 4.
            byte color = (byte)(Time % 16 / 8);
            System.Drawing.PointF StartPoint;
            System.Drawing.PointF StartPoint2;
            for (int i = 0; i < shootcount; i++)
            {
                StartPoint = new System.Drawing.PointF(
                    (float)(OriginalPosition.X + centerDistance * System.Math.Cos(D)),
                    (float)(OriginalPosition.Y + centerDistance * System.Math.Sin(D))
                    );
                StartPoint2 = new System.Drawing.PointF(
                    (float)(StartPoint.X + bulletdistance * System.Math.Cos(D2)),
                    (float)(StartPoint.Y + bulletdistance * System.Math.Sin(D2))
                    );
                Bullet_Touhou_01 B = new Bullet_Touhou_01(StageData, @"bullet24_" + color.ToString(), StartPoint,
                    2.5f, 0, (byte)(color * 2 + 2));
                B.Region = 5;
                B.Time1 = 50;
                B.Velocity1 = 0.5f;
                B.Time2 = 200;
                B.Velocity2 = 3;
                B.Direction = B.GetDirection(StartPoint2);
                D += System.Math.PI * 2 / shootcount;
                // Ten bullets with five aim steps wrap the aim angle twice per ring, so bullets i
                // and i+5 head the same way.
                D2 += System.Math.PI * 2 / aimCount;

            }
            StageData.SoundPlay(@"se_tan00a.wav");
        }
    }
}
