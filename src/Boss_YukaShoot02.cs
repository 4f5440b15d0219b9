using System;
using System.Drawing;

namespace Shooting
{
    class Boss_YukaShoot02 : BaseBulleEmitter
    {
        public Boss_YukaShoot02(StageDataPackage StageData)
            : base(StageData)
        {
            // 花弁: a 40-frame flower of rings around the boss.
            LifeTime = 40;
            OriginalPosition = Boss.OriginalPosition;
            Direction = GetDirection(MyPlane);
        }

        public override void Shoot()
        {
            // Every 5 frames a ring of 12 + 4 × difficulty bullets, each turned 4° from the last,
            // that slows down and then leaves faster, so the rings open into petals.
            if (Time % 5 != 1)
                return;
            int n = 12 + 4 * (int)Difficulty;
            double d = Direction + Time * 4 * Math.PI / 180;
            for (int i = 0; i < n; i++)
            {
                PointF p = new PointF((float)(OriginalPosition.X + 20 * Math.Cos(d)), (float)(OriginalPosition.Y + 20 * Math.Sin(d)));
                Bullet_Touhou_01 bullet = new Bullet_Touhou_01(StageData, "bullet4_3", p, 3f, d, 3);
                bullet.Time1 = 30;
                bullet.Velocity1 = 1.2f;
                bullet.Time2 = 70;
                bullet.Velocity2 = 2.5f + (int)Difficulty / 4f;
                d += 2 * Math.PI / n;
            }
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
