/*
 * Runs for 50 frames and fires one sweeping stream of bullets toward the player. Both constructors
 * aim Direction at MyPlane. On frame 1, Shoot jitters that aim by difficulty and sets the start
 * angle. After that, every seper frames one bullet leaves and the angle steps by deltaD, in the
 * reverse direction when Mirrored is set.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class Boss_YukaShoot02B : BaseBulleEmitter
    {
        double tempD;
        public Boss_YukaShoot02B(StageDataPackage StageData)
            : base(StageData)
        {
            // 继承自BaseBulleEmitter
            // 用来在Boss的特定时间发射特定弹幕，存在时间为50帧
            // 举例：new Emitter(StageData);
            LifeTime = 50;
            OriginalPosition = Boss.OriginalPosition;
            Direction = GetDirection(MyPlane);
        }

        public Boss_YukaShoot02B(StageDataPackage StageData, PointF OriginalPosition)
            : base(StageData)
        {
            LifeTime = 50;
            this.OriginalPosition = OriginalPosition;
            Direction = GetDirection(MyPlane);
        }

        public override void Shoot()
        {
            // The count grows with the square of the level: values 0 to 3 give 7, 10, 19 and 34,
            // and 34 is clamped to 30. seper spreads those shots over the 50 frames, e.g. 50/7 = 7
            // and 50/30 = 1.
            int k = 7 + (int)Difficulty * (int)Difficulty * 3;
            if (k > 30) k = 30;
            int seper = 50 / k;
            int color = 13;
            // The 2.5 rad sweep is shared across the k shots. Lunatic uses a fixed 5° step
            // instead.
            double deltaD = 2.5f / k;

            if (Difficulty == DifficultLevel.Lunatic)
                deltaD = 5 * Math.PI / 180f;
            deltaD *= (Mirrored ? -1 : 1);

            if (Time == 1)
            {
                switch ((int)Difficulty)
                {
                    case 0:
                        DirectionDegree += Ran.Next(-4, 4) / 10f;
                        break;
                    case 1:
                        DirectionDegree += Ran.Next(-3, 3) / 10f;
                        break;
                    case 2:
                        DirectionDegree += Ran.Next(-2, 2) / 10f;
                        break;
                    case 3:
                        break;
                }

                // Starts 0.2 rad behind the aimed direction, on the side opposite the sweep, so
                // the stream crosses the aim line.
                tempD = Direction - (Mirrored ? -1 : 1) * 0.2f;
            }
            if (Time % seper == 0)
            {
                Bullet_Touhou_01 bullet = new Bullet_Touhou_01(StageData,
                    "bullet4_" + color.ToString(), OriginalPosition,
                    1.5f + Time / 100f, tempD, (byte)color);
                bullet.Time1 = 50;
                bullet.Velocity1 = 3.5f + (int)Difficulty / 2f;
                StageData.SoundPlay("se_tan00a.wav");
                tempD += deltaD;
            }
        }
    }
}
