using System;

namespace Shooting
{
    /// <summary>
    /// Sweep of three-bullet bursts across the player's side, turning the other way when Mirrored.
    /// </summary>
    class Boss_KomachiShoot02 : BaseBulleEmitter
    {
        double di;
        public Boss_KomachiShoot02(StageDataPackage StageData)
            : base(StageData)
        {
            LifeTime = 40;
            if (Boss != null)
            { OriginalPosition = Boss.OriginalPosition; }
            Direction = GetDirection(MyPlane);
        }

        public override void Shoot()
        {
            // Mirrored is set after the constructor, so the start of the sweep is fixed at Time 1:
            // 1 rad to one side of the player, sweeping 0.05 rad a frame to the other.
            int sign = Mirrored ? -1 : 1;
            if (Time == 1)
            {
                di = Direction - sign * 1.0;
            }
            if (Time % 2 == 0)
            {
                // 3 bullets at speeds 3.5, 4 and 4.5 that ease to 1.5 + difficulty / 2.
                for (int i = 0; i < 3; i++)
                {
                    Bullet_Touhou_01 me = new Bullet_Touhou_01(StageData, "bullet13_1",
                        OriginalPosition, 3.5f + 0.5f * i, di, 14);
                    me.Time1 = 20;
                    me.Velocity1 = 1.5f + (int)Difficulty / 2f + 0.3f * i;
                }
                StageData.SoundPlay("se_tan00a.wav");
            }
            di += sign * 0.05;
        }
    }
}
