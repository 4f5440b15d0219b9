/*
 * A 30-frame boss attack. The constructor fixes the centre at the boss and the base angle toward
 * the player. Shoot then fires from those fixed values at Time 1, 7, 13 and so on.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class Boss_YukaShoot03 : BaseBulleEmitter
    {
        public Boss_YukaShoot03(StageDataPackage StageData)
            : base(StageData)
        {
            LifeTime = 30;
            OriginalPosition = Boss.OriginalPosition;
            Direction = GetDirection(MyPlane);
        }

        public override void Shoot()
        {
            // Every 6 frames two rings of 8 + 4 × difficulty bullets turning opposite ways: the
            // rings cross into a lattice that speeds up as it spreads.
            if (Time % 6 != 1)
                return;
            int n = 8 + 4 * (int)Difficulty;
            // The offset grows 3° per volley. At Time 7 it is 21°, so the b1 ring sits at +21° and
            // the b2 ring at −21° from the base ring.
            double turn = Time * 3 * Math.PI / 180;
            for (int i = 0; i < n; i++)
            {
                double d = Direction + 2 * Math.PI * i / n;
                // Both start at speed 1 and gain 0.03 per Accelerate step up to 3. That is (3 − 1)
                // / 0.03 ≈ 67 steps before they cruise.
                BaseBullet_Touhou b1 = new BaseBullet_Touhou(StageData, "bullet2_7", OriginalPosition, 1f, d + turn, 7);
                b1.Accelerate = 0.03f;
                b1.MaxVelocity = 3f;
                BaseBullet_Touhou b2 = new BaseBullet_Touhou(StageData, "bullet2_11", OriginalPosition, 1f, d - turn, 11);
                b2.Accelerate = 0.03f;
                b2.MaxVelocity = 3f;
            }
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
