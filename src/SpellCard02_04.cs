/*
 * Runs a spell in 700-frame cycles that launches sunflower enemies from a point swinging 250
 * pixels either side of the boss's x along sin(Time / 20), at y = -200. At cycle frame 30 it fixes
 * the launch direction and flips Mirrored. Between frames 31 and 599 it spawns a sunflower every
 * 16 frames, and at frame 600 it sends the boss to a top corner chosen by Mirrored.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 花符「一陣狂花」
    /// </summary>
    class SpellCard02_04 : BaseSpellCard
    {
        /// <summary>
        /// This is the launch direction in radians, chosen at cycle frame 30 and reused by every
        /// spawn until the next cycle.
        /// </summary>
        private double di;

        public SpellCard02_04(StageDataPackage StageData)
            : base(StageData)
        {
        }

        public override void  Shoot()
        {
            //向日葵飛ばす
            PointF fp = new PointF(Boss.OriginalPosition.X + 250 * (float)Math.Sin(Time / 20.0f), -200);
            // Directions alternate by cycle: 2π/3 when Mirrored is false and π/3 when it is true.
            // Mirrored then flips, so consecutive cycles mirror each other.
            if (Time % 700 == 30)
            {
                if (!Mirrored)
                {
                    di = 2 * Math.PI / 3;
                }
                else
                {
                    di = Math.PI / 3;
                }

                Mirrored = !Mirrored;
            }

            if (30 < Time % 700 && Time % 700 < 600)
            {
                if (Time % 16 == 0)
                {
                    // Difficulty 0 spawns EnemyPlane_Sunflower, and higher levels spawn
                    // EnemyPlane_Sunflower03. Both get identical settings.
                    if ((int)Difficulty < 1)
                    {
                        EnemyPlane_Sunflower bp = new EnemyPlane_Sunflower(StageData, "Sunflower00", fp, 2.5f, di);
                        bp.Region = 32;
                        bp.AngularVelocityDegree = 3;
                        bp.Accelerate = 0.2f;
                        bp.MaxVelocity = 4f;
                        bp.Scale = 0.2f;
                        bp.ScaleVelocity = 0.05f;
                        bp.MaxScale = 1f;


                        bp.GhostingColor = Color.Red;
                        bp.GhostingCount = 20;
                    }
                    else
                    {
                        EnemyPlane_Sunflower03 bp = new EnemyPlane_Sunflower03(StageData, "Sunflower00", fp, 2.5f, di);
                        bp.Region = 32;
                        bp.AngularVelocityDegree = 3;
                        bp.Accelerate = 0.2f;
                        bp.MaxVelocity = 4f;
                        bp.Scale = 0.2f;
                        bp.ScaleVelocity = 0.05f;
                        bp.MaxScale = 1f;


                        bp.GhostingColor = Color.Red;
                        bp.GhostingCount = 20;
                    }

                    StageData.SoundPlay("se_tan00a.wav");
                    
                }
            }
            else if(Time % 700 == 600)
            {
                // Mirrored has already flipped this cycle. A cycle that started with Mirrored
                // false, using direction 2π/3, ends with the boss at (50, 50), and the other kind
                // ends at (width - 50, 50).
                if (!Mirrored)
                {
                    Boss.DestPoint = new Point(BoundRect.Width - 50, 50);
                    Boss.Velocity = 7;
                }
                else
                {
                    Boss.DestPoint = new Point(50, 50);
                    Boss.Velocity = 7;
                }
            }
        }
    }
}
