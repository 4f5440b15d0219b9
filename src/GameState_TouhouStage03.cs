/*
 * Scripts stage 3 as a timeline. Drama compares TimeMain with the frame marks in TimeEvent, and at
 * matching frames or ranges it sets up backgrounds and music, shows the stage title, spawns enemy
 * waves and starts the two boss forms. After the first boss appears, every later event sits behind
 * a check that Boss is null, so the second half only advances while no boss is present.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SlimDX;
using SlimDX.Direct3D9;
using SlimDX.DirectSound;
using SlimDX.Windows;

namespace Shooting
{
    class GameState_TouhouStage03 : BaseStage, IGameState
    {
        /// <summary>
        /// Debug start frame. When it is above 1, the first Drama call jumps TimeMain here after
        /// the stage setup, so exact-time events earlier than it never fire. Zero disables the
        /// jump.
        /// </summary>
        int testStartTime = 0;

        
        public GameState_TouhouStage03(GlobalDataPackage GlobalData)
            : base(GlobalData)
        {
            StageName = "St3";
        }

        public override void Drama()
        {
            // Frame marks read by index in the branches below; the array is rebuilt on every call.
            // Indices used: [0]=35 title, [7]–[23] first small waves, [24], [26] and [28] big
            // planes, [32]=2445 and [33]=3190 ghosts, [34]=3920 first boss, [51]–[65] second small
            // waves, [66]–[68] big planes, [70] and [71] ghosts, [72]=8360 second boss.
            int[] TimeEvent = {
                35, 95, 155, 225, 295, 365, 435, 505, 575, 645, 
                715, 785, 855, 925, 995, 1065, 1135, 1205, 1275, 1345, 1415, 1485, 
                1555, 1625, 1695, 1795, 1885, 1975, 2065, 2155, 2245, 2335, 2445,

                3190, 3920,
                
                3990,4060,4130,4200,4270,4340,4410,4480,
                4540,4610,4680,4750,4820,4890,4960,5030,
                5100,5170,5240,5310,5380,5450,5520,5590,5660,5730,
                5800,5870,5940,6010,6080,6160,
                6330,6510,6690,6890,
                7630,8360,
                10600,
            };

            // 背景スクロール開始
            if (TimeMain == 1)
            {
                // Empties all three background layers before this stage's environment is
                // installed, so only what this branch adds remains in them.
                Background3D.Clear();
                Background.Clear();
                Background2.Clear();

                BGM_ON();
                
                Background3D.Envi = new Environment03(this.StageData);

                BackgroundTransitionIn BG1 = new BackgroundTransitionIn(this.StageData);
                // Delay 35 lines the fade-in up with the stage title at TimeEvent[0], and LifeTime
                // is set 200 frames past that mark.
                BG1.Delay = TimeEvent[0];
                BG1.LifeTime = TimeEvent[0] + 200;

                new BackgroundGroup03(this.StageData);

                BulletTitle BulletTitle_RPN = new BulletTitle(this.StageData, "彼岸帰航 ～ Titanic of Stygian",
                    new Point(this.BoundRect.Width, this.BoundRect.Height - 30));
                // Replaces the position given to the constructor, placing the title below the
                // bottom edge of BoundRect.
                BulletTitle_RPN.OriginalPosition = new PointF(this.BoundRect.Width, this.BoundRect.Height + 100);
                BulletTitle_RPN.Scale = 0.5f;

                if (testStartTime > TimeMain)
                {
                    TimeMain = testStartTime;
                }
            }

            // ステージ名の表示
            if (TimeMain == TimeEvent[0])
            {
                // Start of one else-if chain, so at most one of its branches runs per call and
                // overlapping ranges go to the first match.
                new StageTitle3D(this.StageData, "StageTitle03");
                new StageTitlePetal2(this.StageData);
            }
            else if (TimeMain == TimeEvent[0] + 80)
            {
                StageTitle initST = new StageTitle(this.StageData, "StageTitle03");
                initST.ColorValue = Color.Black;
                initST.MaxTransparent = 180;
            }

            // 雑魚出現-ここから--------------------------------------
            else if (TimeEvent[7] <= TimeMain && TimeMain < TimeEvent[23 ])
            {
                // Splits 505–1135 into nine 70-frame slots. Odd slots spawn at the left edge with
                // angle π/4, and even slots spawn at the right edge with angle 3π/4. A plane
                // appears every 11 frames, and j = offset / 15 moves it 40 pixels inward. For
                // example, offsets 0, 11, 22, 33, 44, 55, 66 give j = 0, 0, 1, 2, 2, 3, 4, so x =
                // 0, 0, 40, 80, 80, 120, 160.
                for (int i = 7; i < 16; i++)
                {
                    if (TimeEvent[i] <= TimeMain && TimeMain < TimeEvent[i + 1])
                    {
                        if ((TimeMain - TimeEvent[i]) % 11 == 0)
                        {
                            int j = (TimeMain - TimeEvent[i]) / 15;
                            if (i % 2 == 1)
                            {
                                new EnemyPlane_TouhouSmall07(this.StageData, "EnemyA0", new PointF(40 * j, 0f), 3f, Math.PI * 1 / 4, 0);
                            }
                            else
                            {
                                new EnemyPlane_TouhouSmall07(this.StageData, "EnemyA1", new PointF(this.BoundRect.Width - 40 * j, 0f), 3f, Math.PI * 3 / 4, 1);
                            }
                        }
                    }
                }
                // Same pattern with another plane type over 1135–1555. Frames from TimeEvent[22]
                // up to TimeEvent[23] (1555–1624) enter this branch but match no slot, so nothing
                // spawns there.
                for (int i = 16; i < 22; i++)
                {
                    if (TimeEvent[i] <= TimeMain && TimeMain < TimeEvent[i + 1])
                    {
                        if ((TimeMain - TimeEvent[i]) % 11 == 0)
                        {
                            int j = (TimeMain - TimeEvent[i]) / 15;
                            if (i % 2 == 1)
                            {
                                new EnemyPlane_TouhouSmall08(this.StageData, "EnemyA0", new PointF(40 * j, 0f), 3f, Math.PI * 1 / 4, 0);
                            }
                            else
                            {
                                new EnemyPlane_TouhouSmall08(this.StageData, "EnemyA1", new PointF(this.BoundRect.Width - 40 * j, 0f), 3f, Math.PI * 3 / 4, 1);
                            }
                        }
                    }
                }
            }
            else if (TimeMain == TimeEvent[24])
            {
                EnemyPlane_TouhouBig06 Enemy_S01 = new EnemyPlane_TouhouBig06(this.StageData, "EnemyA8", new PointF(this.BoundRect.Width, 0f), 2.5f, Math.PI * 5 / 8, 2);
                Enemy_S01.DirectionVelocityDegree = 0.5f;
            }
            else if (TimeMain == TimeEvent[26])
            {
                EnemyPlane_TouhouBig06 Enemy_S01 = new EnemyPlane_TouhouBig06(this.StageData, "EnemyA8", new PointF(0, 0f), 3.5f, 0, 2);
                Enemy_S01.DirectionVelocityDegree = 0.3f;
            }
            else if (TimeMain == TimeEvent[28] - 5)
            {
                // At 2060, five frames before TimeEvent[28], two planes enter from opposite
                // corners with mirrored angles and opposite turn rates.
                EnemyPlane_TouhouBig06 Enemy_S01 = new EnemyPlane_TouhouBig06(this.StageData, "EnemyA8", new PointF(this.BoundRect.Width, 0f), 2.5f, Math.PI * 3 / 4, 2);
                Enemy_S01.DirectionVelocityDegree = 0.5f;
                EnemyPlane_TouhouBig06 Enemy_S02 = new EnemyPlane_TouhouBig06(this.StageData, "EnemyA8", new PointF(0, 0f), 2.5f, Math.PI / 4, 2);
                Enemy_S02.DirectionVelocityDegree = -0.5f;
            }

            else if (TimeMain >= TimeEvent[32] && TimeMain < TimeEvent[32] + 650)
            {
                // Sixty ghosts over 2445–3094, one at each offset 0 to 649 that divides by 11.
                // Each starts at a random point near the top of BoundRect.
                if ((TimeMain - TimeEvent[32]) % 11 == 0)
                {
                    new EnemyPlane_TouhouGhost(this.StageData,
                        new PointF(Ran.Next(20, this.BoundRect.Width - 20), Ran.Next(20, 100)), 1.0f, Math.PI / 2, 0);
                }
            }
            else if (TimeMain >= TimeEvent[33] && TimeMain < TimeEvent[33] + 650)
            {
                if ((TimeMain - TimeEvent[33]) % 11 == 0)
                {
                    // Speed is a random count of tenths; for example, 13 gives 1.3.
                    new EnemyPlane_TouhouGhost(this.StageData,
                        new PointF(Ran.Next(20, this.BoundRect.Width - 20), Ran.Next(20, 100)), Ran.Next(10, 20) / 10f, Math.PI / 2, 1);
                }
            }
            else if (TimeMain == TimeEvent[34] - 60)
            {
                // At 3860, sixty frames before TimeEvent[34], bullets are removed before the first
                // boss form is created.
                StageData.RemoveBullets();
                new Boss_Komachi01(StageData);

                // Reads Boss straight after the constructor, so this line depends on the new boss
                // already being reachable as Boss.
                new EmitterBossFire(this.StageData, this.Boss.OriginalPosition, Color.OrangeRed);

                MagicCircle MC1 = new MagicCircle(StageData, "MagicCircleSix");
                MC1.Scale = 1.5f;
                this.Background3D.WarpEnabled = true;
                this.Background3D.WarpColorKey = 2;
            }

            // 1 ----- Second Form
            else if (Boss == null)
            {
                // While a boss is present none of these branches run. Any exact-time event whose
                // frame passes during the fight is then skipped for good.
                if (TimeEvent[51] <= TimeMain && TimeMain < TimeEvent[65])
                {
                    // Fourteen 70-frame slots over 5100–6080, with the same left/right sides and
                    // 11-frame spacing as the first waves.
                    for (int i = 51; i < 65; i++)
                    {
                        if (TimeEvent[i] <= TimeMain && TimeMain < TimeEvent[i + 1])
                        {
                            if ((TimeMain - TimeEvent[i]) % 11 == 0)
                            {
                                int j = (TimeMain - TimeEvent[i]) / 15;
                                if (i % 2 == 1)
                                {
                                    new EnemyPlane_TouhouSmall07(this.StageData, "EnemyA0", new PointF(40 * j, 0f), 3f, Math.PI * 1 / 4, 0);
                                }
                                else
                                {
                                    new EnemyPlane_TouhouSmall07(this.StageData, "EnemyA1", new PointF(this.BoundRect.Width - 40 * j, 0f), 3f, Math.PI * 3 / 4, 1);
                                }
                            }
                        }
                    }
                }
                else if (TimeMain == TimeEvent[66])
                {
                    EnemyPlane_TouhouBig07 Enemy_S01 = new EnemyPlane_TouhouBig07(this.StageData,
                        "EnemyA8", new PointF(0, 0), 3, Math.PI * 1 / 4, 2);
                    // Key 200 appears in both dictionaries, which pairs the second destination
                    // with speed 2.5. Only this plane sets Mirrored.
                    Enemy_S01.DestPointDictionary.Add(1, new PointF(100, 100));
                    Enemy_S01.DestPointDictionary.Add(200, new PointF(1000, 100));
                    Enemy_S01.VelocityDictionary.Add(200, 2.5f);
                    Enemy_S01.Mirrored = true;
                }
                else if (TimeMain == TimeEvent[67])
                {
                    EnemyPlane_TouhouBig07 Enemy_S01 = new EnemyPlane_TouhouBig07(this.StageData,
                        "EnemyA8", new PointF(this.BoundRect.Width, 0), 3, Math.PI * 3 / 4, 3);
                    // Mirror image of the previous plane across the screen, using key 250 in place
                    // of 200.
                    Enemy_S01.DestPointDictionary.Add(1, new PointF(this.BoundRect.Width - 100, 100));
                    Enemy_S01.DestPointDictionary.Add(250, new PointF(this.BoundRect.Width - 1000, 100));
                    Enemy_S01.VelocityDictionary.Add(250, 2.5f);
                 }
                else if (TimeMain == TimeEvent[68])
                {
                    EnemyPlane_TouhouBig08 Enemy_S01 = new EnemyPlane_TouhouBig08(this.StageData,
                        "EnemyA8", new PointF(this.BoundRect.Width / 2, 0), 3, Math.PI * 1 / 4, 2);
                    // Centred plane whose first destination is at y 100 and whose second, at y
                    // 1000, is paired with speed 3.
                    Enemy_S01.DestPointDictionary.Add(1, new PointF(this.BoundRect.Width / 2, 100));
                    Enemy_S01.DestPointDictionary.Add(250, new PointF(this.BoundRect.Width / 2, 1000));
                    Enemy_S01.VelocityDictionary.Add(250, 3f);
                }

                else if (TimeMain >= TimeEvent[70] && TimeMain < TimeEvent[70] + 650)
                {
                    // Ghost waves at 6890 and 7630 use the other ghost type, sixty spawns each as
                    // in the first pair. The second wave draws speeds in tenths starting at 0.8.
                    if ((TimeMain - TimeEvent[70]) % 11 == 0)
                    {
                        new EnemyPlane_TouhouGhost01(this.StageData,
                            new PointF(Ran.Next(20, this.BoundRect.Width - 20), Ran.Next(20, 100)), 1.0f, Math.PI / 2, 0);
                    }
                }
                else if (TimeMain >= TimeEvent[71] && TimeMain < TimeEvent[71] + 650)
                {
                    if ((TimeMain - TimeEvent[71]) % 11 == 0)
                    {
                        new EnemyPlane_TouhouGhost01(this.StageData,
                            new PointF(Ran.Next(20, this.BoundRect.Width - 20), Ran.Next(20, 100)), Ran.Next(8, 15) / 10f, Math.PI / 2, 1);
                    }
                }
                else if (TimeMain == TimeEvent[72])
                {
                    StageData.RemoveBullets();
                    // Second boss form at TimeEvent[72], 8360, set up like the first: bullets
                    // removed, fire emitter at Boss, magic circle and warp background.
                    new Boss_Komachi02(StageData);

                    new EmitterBossFire(this.StageData, this.Boss.OriginalPosition, Color.OrangeRed);

                    MagicCircle MC1 = new MagicCircle(StageData, "MagicCircleSix");
                    MC1.Scale = 1.5f;
                    this.Background3D.WarpEnabled = true;
                    this.Background3D.WarpColorKey = 2;
                }
            }

            // 雑魚出現-ここまで--------------------------------------

        }
        #region BGM ON
        public override void BGM_ON()
        {
            // Within this class it is called only from the TimeMain == 1 setup in Drama.
            GlobalData.BGM_Play(@".\BGM\彼岸帰航 ～ Titanic of Stygian.wav");
        }
        #endregion
    }
}
