/*
 * Runs a spell in which the boss dashes downward and releases curling laser flower bursts, then
 * climbs back and fires rings at the player. Ctrl keeps OriginalPosition synced to the boss and
 * leaves a fading afterimage every frame. After an opening dive, it schedules dashes and flowers
 * in 440-frame cycles. Shoot covers cycle frames 240 to 339, bringing the boss up and firing a
 * volley every 4 frames. ShootFlower emits four mirrored groups of three bend lasers.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 彼岸花「另一个世界的花朵」
    /// </summary>
    class SpellCard03_04 : BaseSpellCard
    {
        public SpellCard03_04(StageDataPackage StageData)
            : base(StageData)
        {
            // This gives the boss a white ghosting trail with a count of 15 for this spell.
            Boss.GhostingCount = 15;
            Boss.GhostingColor = Color.White;
        }
        public override void Ctrl()
        {
            base.Ctrl();
            // Everything below reads Boss every frame, so the method stops when there is none.
            if (Boss == null)
                return;

            // Shoot and ShootFlower fire from OriginalPosition, so it is copied from the boss each
            // frame.
            OriginalPosition = Boss.OriginalPosition;

            // The afterimage copies the boss's current texture and facing, lives 10 frames and
            // fades by 25 per frame in the background list.
            BaseObject back = new BaseObject(StageData, null, Boss.Position, 0, Math.PI / 2);
            back.TxtureObject = Boss.TxtureObject;
            back.LifeTime = 10;
            back.Active = true;
            back.TransparentVelocity = -25;
            back.Mirrored = Boss.Mirrored;
            Background2.BackgroundList.Add(back);


            // In the opening, the boss charges and holds the action pose at Time 1, dives to 100
            // pixels above the bottom at speed 25 at Time 40, and fires the first flower at Time
            // 70.
            if (Time == 1)
            {
                new EmitterSaveEnegy3D(StageData, OriginalPosition, Color.OrangeRed);
                Boss.OnAction = 80;
            }
            else if (Time == 40)
            {
                Boss.DestPoint = new PointF(Boss.OriginalPosition.X, BoundRect.Height - 100);
                Boss.Velocity = 25;
                StageData.SoundPlay("se_slash.wav");
            }
            else if (Time == 70)
            {
                ShootFlower();
            }

            // Cycle frame 400 charges up ahead of the next cycle's dash at frame 1.
            if (Time % 440 == 400)
            {
                new EmitterSaveEnegy3D(StageData, OriginalPosition, Color.OrangeRed);
                StageData.SoundPlay("se_ch02.wav");
                Boss.OnAction = 80;
            }
            if (Time > 440)
            {
                // With t = 44, dashes fall at cycle frames 1 and 89, each followed 19 frames later
                // by a flower at 20 and 108. Difficulty above 1 adds dashes at 45 and 133, with
                // flowers at 64 and 152.
                int t = 44;
                if (Time % 440 == 1)
                {
                    // The X left in DestPoint after RandomMove1 is kept, and only Y is replaced
                    // with a spot 20 pixels above the bottom.
                    Boss.RandomMove1(1, 25);
                    Boss.DestPoint = new PointF(Boss.DestPoint.X, BoundRect.Height - 20);
                    StageData.SoundPlay("se_slash.wav");
                }
                else if (Time % 440 == 2 * t + 1)
                {
                    Boss.RandomMove1(1, 15);
                    Boss.DestPoint = new PointF(Boss.DestPoint.X, BoundRect.Height - 80);
                    StageData.SoundPlay("se_slash.wav");
                }
                else if (Time % 440 == 20 || Time % 440 == 2 * t + 20)
                {
                    ShootFlower();
                }
                if ((int)Difficulty > 1)
                {
                    if (Time % 440 == t + 1)
                    {
                        Boss.RandomMove1(1, 15);
                        Boss.DestPoint = new PointF(Boss.DestPoint.X, BoundRect.Height - 50);
                        StageData.SoundPlay("se_slash.wav");
                    }
                    else if (Time % 440 == 3 * t + 1)
                    {
                        Boss.RandomMove1(1, 15);
                        Boss.DestPoint = new PointF(Boss.DestPoint.X, BoundRect.Height - 80);
                        StageData.SoundPlay("se_slash.wav");
                    }
                    else if (Time % 440 == t + 20 || Time % 440 == 3 * t + 20)
                    {
                        ShootFlower();
                    }
                }
            }
        }
        public override void Shoot()
        {
            // Cycle frame 240 sends the boss back up to y = 100 at its current x before the
            // volleys of frames 241 to 339.
            if (Time % 440 == 240)
            {
                Boss.DestPoint = new PointF(OriginalPosition.X, 100);
                Boss.Velocity = 4;
            }

            if (Time % 440 > 240 && Time % 440 < 340)
            {
                if (Time % 4 == 0)
                {
                    // Time % 880 between 681 and 779 is the same volley window in every second
                    // cycle. There the rings spin by 0.05 rad per volley, turning one way or the
                    // other depending on which half of the screen the player is in, instead of
                    // aiming at the player.
                    if (Time % 880 > 680 && Time % 880 < 780)
                    {
                        if (MyPlane.OriginalPosition.X > BoundRect.Width / 2)
                        {
                            Direction += 0.05f;
                        }
                        else
                        {
                            Direction -= 0.05f;
                        }
                    }
                    else
                    {
                        Direction = GetDirection(MyPlane);
                    }
                    //レーザー
                    if ((int)Difficulty > 1)
                    {
                        //レーザー
                        int max = ((int)Difficulty - 1) * 4;
                        // Difficulty 2 gives 4 lasers and difficulty 3 gives 8. Each laser is
                        // pushed half a step (π / max) off Direction, so the aimed line falls
                        // midway between two lasers.
                        for (int i = 0; i < max; i++)
                        {
                            Bullet_StraightLaser bl =
                                    new Bullet_StraightLaser(StageData,//StageData
                                        OriginalPosition,//Position
                                        5,//Velocity
                                        Direction + Math.PI / max,//Direction
                                        13,//ImageIndex
                                        ((int)Difficulty >2) ? 50 : 30//Length
                                        , 14);//GhostingMax
                            bl.LaserHead = false;

                            // Adding 2π / max on each of the max passes sums to one full turn.
                            // Direction therefore ends where it started (modulo 2π), and the spin
                            // branch keeps its accumulated angle.
                            Direction += Math.PI * 2 / max;
                        }
                        StageData.SoundPlay("se_lazer00.wav");
                    }
                    else
                    {
                        //花の葉
                        int max = ((int)Difficulty + 1) * 3;
                        // Difficulty 0 fires 3 leaf bullets and difficulty 1 fires 6, with the
                        // same half-step offset and full-turn stepping.
                        for (int i = 0; i < max; i++)
                        {
                            Bullet_Touhou_01 bt1 = new Bullet_Touhou_01(StageData, "bullet13_0", OriginalPosition, 2.0, Direction + Math.PI / max, 13);//'StageData, //texture name
                            bt1.Velocity1 = 0;//Velocity
                            bt1.Time1 = 20;//time1
                            bt1.Velocity2 = (int)Difficulty > 0 ? 5 : 3;//velocity2
                            bt1.Time2 = 40;//time2


                            Direction += Math.PI * 2 / max;
                        }
                        StageData.SoundPlay("se_tan00a.wav");
                    }
                }
            }
        }

        private void ShootFlower()
        {
            new EmitterGiveOutEnegy3D(StageData, OriginalPosition, Color.OrangeRed);
            StageData.SoundPlay("se_cat00.wav");
            StageData.SoundPlay("se_enep02.wav");

            // Each group holds three lasers with start speeds 1, 1.5 and 2, accelerating by 0.05
            // up to 5. Each start angle gets a random jitter of up to 5 degrees either way.
            int lasersPerGroup = 3;
            double ang = -Math.PI * 0.25;
            for (int i = 0; i < lasersPerGroup; i++)
            {
                // This group uses texture 14, starts at -45° and has a turn value of 12 + 0.5i.
                // The entries keyed 48, 52 and 60 hold smaller turn values, down to 0.5.
                Bullet_BendLaser bl = new Bullet_BendLaser(StageData, OriginalPosition, 1 + 0.5f * i, ang + Ran.Next(-5, 6) * Math.PI / 180, 14, 50);
                bl.DirectionVelocityDegree = 12 + 0.5f * i;
                bl.DirectionVelocityDegreeDictionary.Add(48, 5 - 0.2f * i);
                bl.DirectionVelocityDegreeDictionary.Add(52, 4.5f - 0.6f * i);
                bl.DirectionVelocityDegreeDictionary.Add(60, 0.5f);
                bl.Accelerate = 0.05f;
                bl.MaxVelocity = 5;

            }
            ang = (float)(Math.PI * 1.25);
            for (int i = 0; i < lasersPerGroup; i++)
            {
                Bullet_BendLaser bl = new Bullet_BendLaser(StageData, OriginalPosition, 1 + 0.5f * i, ang + Ran.Next(-5, 6) * Math.PI / 180, 14, 50);
                // The 225° group negates every turn value of the -45° group, so it curls in mirror
                // image.
                bl.DirectionVelocityDegree = -(12 + 0.5f * i);
                bl.DirectionVelocityDegreeDictionary.Add(48, -(5 - 0.2f * i));
                bl.DirectionVelocityDegreeDictionary.Add(52, -(4.5f - 0.6f * i));
                bl.DirectionVelocityDegreeDictionary.Add(60, -0.5f);
                bl.Accelerate = 0.05f;
                bl.MaxVelocity = 5;

            }

            ang = 0;
            for (int i = 0; i < lasersPerGroup; i++)
            {
                // The texture 2 groups start at 0 and π and use keys 39, 55 and 60 with a
                // different taper. The π group again negates every value.
                Bullet_BendLaser bl = new Bullet_BendLaser(StageData, OriginalPosition, 1 + 0.5f * i, ang + Ran.Next(-5, 6) * Math.PI / 180, 2, 50);
                bl.DirectionVelocityDegree = 12 + 0.5f * i;
                bl.DirectionVelocityDegreeDictionary.Add(39, 5 - 0.2f * i);
                bl.DirectionVelocityDegreeDictionary.Add(55, 2 + 0.2f * i);
                bl.DirectionVelocityDegreeDictionary.Add(60, 0.5f);
                bl.Accelerate = 0.05f;
                bl.MaxVelocity = 5;

            }
            ang = (float)Math.PI;
            for (int i = 0; i < lasersPerGroup; i++)
            {
                Bullet_BendLaser bl = new Bullet_BendLaser(StageData, OriginalPosition, 1 + 0.5f * i, ang + Ran.Next(-5, 6) * Math.PI / 180, 2, 50);
                bl.DirectionVelocityDegree = -(12 + 0.5f * i);
                bl.DirectionVelocityDegreeDictionary.Add(39, -(5 - 0.2f * i));
                bl.DirectionVelocityDegreeDictionary.Add(55, -(2 + 0.2f * i));
                bl.DirectionVelocityDegreeDictionary.Add(60, -0.5f);
                bl.Accelerate = 0.05f;
                bl.MaxVelocity = 5;

            }

            StageData.SoundPlay("se_lazer00.wav");
        }
    }
}
