/*
 * Fires a spinning ring of bullets on every tick of a 20-tick burst, starting 45 degrees from the
 * player's direction. At Time 1 Shoot sets the running angle di; after that, each tick it spreads
 * Chain bullets evenly around di and then turns di by da.
 */
using System;

namespace Shooting
{
    class Boss_KomachiShoot01 : BaseBulleEmitter
    {
        double di;
        public Boss_KomachiShoot01(StageDataPackage StageData)
            : base(StageData)
        {
            LifeTime = 20;
            if (Boss != null)
            { OriginalPosition = Boss.OriginalPosition; }
            Direction = GetDirection(MyPlane) + Math.PI / 4;
        }

        public override void Shoot()
        {
            int Chain = ((int)Difficulty > 2 ? 8 : 6);
            int interval = 41 + (int)Difficulty * 3;
            int frequency = 1;

            int mirror = Mirrored ? 1 : 0;

            // interval only sets the spin rate: (int)Difficulty 0 gives 7/41 ≈ 0.17 rad per tick,
            // and mirroring reverses the sign.
            double da = 7.0f / interval;
            da *= (Mirrored ? -1 : 1);

            if (Time == 1)
            {
                di = Direction;
                di -= (Mirrored ? -1 : 1) *  0.2f;
            }

            
            if (Time % frequency == 0)
            {
                for (int i = 0; i < Chain; i++)
                {
                    // Speed is lowest at the ends of the burst. With LifeTime 20, Time 1 gives
                    // sqrt(362)/5 ≈ 3.81 and Time 10 gives sqrt(200)/5 ≈ 2.83, so the non-Easy
                    // speed is about 1.59 at Time 1 and 2.57 at Time 10.
                    float omiga = (float)Math.Sqrt(Time * Time +
                (LifeTime - Time) * (LifeTime - Time)) / 5;
                    Bullet_Touhou_01 me = new Bullet_Touhou_01(
                        StageData, "bullet13_" + mirror.ToString(),
                        OriginalPosition, 1f, di, (byte)(Mirrored ? 15 : 13))
                    {
                        AngularVelocityDegree = 1f,
                        Time1 = 50, 
                    };
                    me.Velocity1 = Difficulty == DifficultLevel.Easy ? 4.5f - omiga : 5.4f - omiga;
                    
                    di += Math.PI * 2 / Chain;

                }
                StageData.SoundPlay("se_tan00a.wav");
                di += da ;
            }

        }
    }
}
