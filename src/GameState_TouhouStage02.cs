/*
 * Scripts the second Touhou-style stage as a timeline. Drama compares the inherited frame counter
 * TimeMain with a table of frame numbers, and when a frame or window matches, it builds enemies,
 * bosses, titles, background objects and story scenes by passing StageData to their constructors.
 * The table st is rebuilt on each call and read in three separate blocks: an else-if chain for the
 * opening waves and the first boss, a block that runs only while Boss is null for the later waves,
 * and a final pair of checks for the second boss and the story scene. Most events test exact
 * equality with TimeMain, so each fires on one frame. Ranged windows use a modulus on the frame
 * offset to repeat spawns at fixed spacing. BGM_ON supplies the music track and is called from the
 * first-frame setup.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Uses TimeMain, StageData, BoundRect, Boss, MyPlane, Ran and the background layers, none of
    /// which are declared in this class. The stage itself only sets its name and overrides Drama
    /// and BGM_ON.
    /// </summary>
    class GameState_TouhouStage02 : BaseStage , IGameState
    {
        /// <summary>
        /// Frame to jump to during first-frame setup. The jump only happens for values greater than
        /// 1, because the check compares this field with TimeMain while TimeMain is 1. With 0 the
        /// stage runs from frame 1. With, say, 3090, TimeMain is moved past every earlier entry of
        /// st, so events keyed to those frames, such as the stage title at 930, are passed over.
        /// </summary>
        int testStartTime=0;
        /// <summary>
        /// Passes GlobalData to BaseStage and only sets StageName. Every stage object is created
        /// later, inside Drama on frame 1.
        /// </summary>
        public GameState_TouhouStage02(GlobalDataPackage GlobalData): base(GlobalData)
        {
            StageName = "St2";
        }

        /// <summary>
        /// Produces its result purely through side effects: each branch constructs objects with
        /// StageData and returns nothing. Because the first chain is if/else-if, at most one of its
        /// branches runs per call. The Boss == null block and the st[46] checks are separate
        /// statements, so they are evaluated on every call, independent of the chain.
        /// </summary>
        public override void Drama()
        {
            // Frame schedule, indexed by position. st[0] sets the fade-in length, st[1]..st[27]
            // bound the opening waves and the first boss, st[28]..st[45] the waves gated on Boss
            // being null, and st[46] the second boss. Entries must stay ascending, because windows
            // are written as st[i] <= TimeMain < st[i+1]. Inserting a value shifts every later
            // index, so every st[...] reference after it would need renumbering.
            int[] st = new int[] { 220,                                    335,455,570,685,805 , 930,                        1190 , 1430 , 1665 , 1885 , 2130 ,   2260,2380,2490,2610,2720,2845,2965,3090,3210,3330,3450,3565,3685,3805,3925,4050           , 6000 ,                        6130 , 6250,6360,6480,6590,6715,6835,6960,7080,7200,7320,7435,7555,7675,7795,7920                                                      ,8350,9000};

            // First-frame setup. All three background layers are cleared before the stage's own
            // environment and background group are installed.
            if (TimeMain == 1)
            {
                Background3D.Clear();
                Background.Clear();
                Background2.Clear();

                // Starts the music through BGM_ON, defined at the bottom of this class, so the
                // track path is kept in one place.
                BGM_ON();
                // The title text is the same string as the file name used in BGM_ON. It is placed
                // at x equal to BoundRect.Width and 30 px above BoundRect.Height. The reference bt
                // is kept only to set its OriginalPosition, 100 px below the height, and its Scale
                // on the next two lines.
                BulletTitle bt = new BulletTitle(StageData, "嘆きのWhiteFlower", new Point(BoundRect.Width,BoundRect.Height-30));
                bt.OriginalPosition = new PointF(BoundRect.Width, BoundRect.Height +100);
                bt.Scale = 0.5f;

                // Installs Environment02 as the 3D backdrop. The warp settings changed at st[27]
                // and st[46] act on this same Background3D.
                Background3D.Envi = new Environment02(StageData);
                // The transition starts with Delay 0, and its LifeTime is st[0] + 30 = 220 + 30 =
                // 250. No other line reads st[0].
                BackgroundTransitionIn backin = new BackgroundTransitionIn(StageData);
                backin.Delay = 0;
                backin.LifeTime = st[0]+30;

                // The reference is not kept, so this line relies on the constructor doing its work
                // with StageData.
                new BackgroundGroup02(StageData);

                // Runs last in the setup, so the background, music and title still exist when the
                // stage is fast-forwarded. With testStartTime at 0 the test 0 > 1 is false and
                // TimeMain is left alone.
                if (testStartTime > TimeMain)
                {
                    TimeMain = testStartTime;
                }
            }

            else if (st[1] <= TimeMain && TimeMain < st[2])//------------0
            {
                // Window 0 covers frames 335 to 454 and spawns four enemies 25 frames apart, at
                // 335, 360, 385 and 410, with exact-equality checks so each fires once. All four
                // start at the top-left corner (0, 0), get a first DestPoint inside the field, and
                // get a DestPoint2 100 px past the right edge at half of BoundRect.Bottom.
                if (st[1] == TimeMain)
                {
                    // For every small enemy in the stage, the name "EnemyA0" pairs with 0 as the
                    // last argument, "EnemyA1" with 1, and later "EnemyA2" and "EnemyA3" with 2
                    // and 3. The 5 and Math.PI / 2 are the same for every enemy in windows 0 to 7.
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA0", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 100, 50);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100,BoundRect.Bottom / 2);
                }
                else if (st[1] + 25 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA1", new PointF(0, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 150, 100);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[1] + 50 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA0", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(150, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[1] + 75 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA1", new PointF(0, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(100, 200);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom/2);
                }
            }
            else if (st[2] <= TimeMain && TimeMain < st[3])//------------1
            {
                // Window 1 (455 to 569) mirrors window 0. It uses the same 25-frame offsets, but
                // every enemy enters from the top-right corner (BoundRect.Width, 0). The first
                // destinations are reflected (100 where window 0 had Width - 100), and DestPoint2
                // lies 100 px past the left edge.
                if (st[2] == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA0", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(100, 50);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
                }
                else if (st[2] + 25 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA1", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(150, 100);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
                }
                else if (st[2] + 50 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA0", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 150, 150);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
                }
                else if (st[2] + 75 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA1", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 100, 200);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
                }
            }

            else if (st[3] <= TimeMain && TimeMain < st[4])//------------2
            {
                // Window 2 (570 to 684) alternates sides. Offsets 0 and 50 start at the top-left
                // and leave past the right edge. Offsets 25 and 75 start at the top-right, stop at
                // mid-width and leave past the left edge.
                if (st[3] == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA0", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 100, 50);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[3] + 25 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA1", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 100);
                    emesg1.DestPoint2 = new PointF(- 100, BoundRect.Bottom / 2);
                }
                else if (st[3] + 50 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA0", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(100, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100,BoundRect.Bottom / 2);
                }
                else if (st[3] + 75 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA1", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 200);
                    emesg1.DestPoint2 = new PointF(- 100, BoundRect.Bottom / 2);
                }
            }
            else if (st[4] <= TimeMain && TimeMain < st[5])//------------3
            {
                // Window 3 (685 to 804) swaps the sides of window 2. Offsets 0 and 50 come from
                // the right and leave left; offsets 25 and 75 come from the left, stop at
                // mid-width and leave right. No branch matches from 805 until the title at 930.
                if (st[4] == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA0", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(100, 50);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
                }
                else if (st[4] + 25 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA1", new PointF(0, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 100);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[4] + 50 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA0", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width-100, 150);
                    emesg1.DestPoint2 = new PointF(-100,BoundRect.Bottom / 2);
                }
                else if (st[4] + 75 == TimeMain)
                {
                    EnemyPlane_TouhouSmall05 emesg1 = new EnemyPlane_TouhouSmall05(StageData, "EnemyA1", new PointF(0, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 200);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100,BoundRect.Bottom / 2);
                }
            }

            else if (TimeMain == st[6])
            {
                // The stage title is shown once, at frame 930, between the opening waves and
                // window 4. Both objects are kept only by whatever their constructors do with
                // StageData.
                new StageTitle3D(StageData, "StageTitle02");
                new StageTitlePetal2(StageData);
            }
            else if (st[7] <= TimeMain && TimeMain < st[8])//------------4
            {
                // Windows 4 to 7 space their four spawns 40 frames apart instead of 25. Window 4
                // (1190 to 1429) spawns at 1190, 1230, 1270 and 1310, all
                // EnemyPlane_TouhouSmall06M from the top-right, each stopping at height 150 and
                // leaving past the left edge.
                if (st[7] == TimeMain)
                {
                    EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA0", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width-100, 150);
                    emesg1.DestPoint2 = new PointF(-100,BoundRect.Bottom / 2);
                }
                else if (st[7] + 40 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA1", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 150);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
                }

                else if (st[7] + 80 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA0", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(100, 150);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
                }
                else if (st[7] + 120 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA1", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 150);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
                }
            }
            else if (st[8] <= TimeMain && TimeMain < st[9])//------------5
            {
                if (st[8] == TimeMain)
                {
                    // Window 5 (1430 to 1664) reverses window 4. EnemyPlane_TouhouSmall06 enters
                    // from the top-left at 1430, 1470, 1510 and 1550, the first destinations come
                    // in the opposite order (100, mid, Width - 100, mid), and each exits past the
                    // right edge.
                    EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA0", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(100, 150);
                    emesg1.DestPoint2= new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[8] + 40 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA1", new PointF(0, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }

                else if (st[8] + 80 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA0", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width-100, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[8] + 120 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA1", new PointF(0, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
            }
            else if (st[9] <= TimeMain && TimeMain < st[10])//------------6
            {
                // Window 6 (1665 to 1884) alternates types: Small06M from the top-right at offsets
                // 0 and 80, Small06 from the top-left at offsets 40 and 120. Every DestPoint2 here
                // lies past the right edge, including for the enemies that started on the right.
                if (st[9] == TimeMain)
                {
                    EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA1", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 100, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[9] + 40 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA0", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }

                else if (st[9] + 80 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA1", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(100, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[9] + 120 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA0", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
            }
            else if (st[10] <= TimeMain && TimeMain < st[11])//------------7
            {
                if (st[10] == TimeMain)
                {
                    // Window 7 (1885 to 2129) spawns a Small06 from the left at offset 0, a
                    // Small06M from the right at 40, and two more Small06 from the left at 80 and
                    // 120. All four have a DestPoint2 past the right edge.
                    EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA1", new PointF(0, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(100, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[10] + 40 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA0", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width / 2, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }

                else if (st[10] + 80 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA1", new PointF(0, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width-100, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[10] + 120 == TimeMain)
                {
                    EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA1", new PointF(0, 0), 5, Math.PI / 2, 1);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 100, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }

                else if (st[11] - 120 == TimeMain)//-----------8
                {
                    // Wave 8 is tested inside window 7's branch because st[11] - 120 = 2010 lies
                    // within 1885..2129, after the last small spawn at 1885 + 120 = 2005. A
                    // separate else-if after this branch would never be reached for that frame,
                    // since window 7 matches first. From here the large enemies alternate.
                    // Right-side ones pass 2 and stop at (150, 150); left-side ones pass 0 and
                    // stop at (Width - 150, 150).
                    EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 2);
                    emesg1.DestPoint = new PointF(150, 150);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
                }
            }

            else if (st[11] == TimeMain)//-----------9
            {
                // Waves 9 to 11 are single-frame spawns at 2130, 2260 and 2380, alternating left,
                // right, left, and each leaves 100 px past the far side.
                EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(0, 0), 5, Math.PI / 2, 0);
                emesg1.DestPoint = new PointF(BoundRect.Width - 150, 150);
                emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
            }
            else if (st[12] == TimeMain)//--------------10
            {
                EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 2);
                emesg1.DestPoint = new PointF(150, 150);
                emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
            }
            else if (st[13] == TimeMain)//--------------11
            {
                EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(0, 0), 5, Math.PI / 2, 0);
                emesg1.DestPoint = new PointF(BoundRect.Width - 150, 150);
                emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
            }
            else if (st[14] == TimeMain)//--------------12
            {
                // From 2490 the large type switches to EnemyPlane_TouhouBig03, with four spawns at
                // 2490, 2610, 2720 and 2845. They keep the same right/left alternation and
                // destinations, and the next event in the chain is at 3090.
                EnemyPlane_TouhouBig03 emesg1 = new EnemyPlane_TouhouBig03(StageData, "EnemyA8", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 2);
                emesg1.DestPoint = new PointF(150, 150);
                emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
            }
            else if (st[15] == TimeMain)
            {
                EnemyPlane_TouhouBig03 emesg1 = new EnemyPlane_TouhouBig03(StageData, "EnemyA8", new PointF(0, 0), 5, Math.PI / 2, 0);
                emesg1.DestPoint = new PointF(BoundRect.Width - 150, 150);
                emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
            }
            else if (st[16] == TimeMain)
            {
                EnemyPlane_TouhouBig03 emesg1 = new EnemyPlane_TouhouBig03(StageData, "EnemyA8", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 2);
                emesg1.DestPoint = new PointF(150, 150);
                emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);
            }
            else if (st[17] == TimeMain)
            {
                EnemyPlane_TouhouBig03 emesg1 = new EnemyPlane_TouhouBig03(StageData, "EnemyA8", new PointF(0, 0), 5, Math.PI / 2, 0);
                emesg1.DestPoint = new PointF(BoundRect.Width - 150, 150);
                emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
            }
            
            else if (st[19] <= TimeMain && TimeMain < st[20])//---------------14
            {
                // Window 14 (3090 to 3209) spawns one enemy whenever (TimeMain - 3090) % 20 is 0:
                // at 3090, 3110, 3130, 3150, 3170 and 3190, six in total. These pass 6 instead of
                // 5 and set only DestPoint, not DestPoint2.
                if ((TimeMain - st[19]) % 20 == 0)
                {
                    // The start x comes from Ran.Next(0, BoundRect.Width / 5), the left fifth of
                    // the field; with a width of 400 the bounds are 0 and 80. DestPoint is 30 px
                    // past the right edge at height 50.
                    EnemyPlane_TouhouSmall06 emes = new EnemyPlane_TouhouSmall06(StageData, "EnemyA0", new PointF(Ran.Next(0, BoundRect.Width / 5), 0), 6, Math.PI / 2, 0);
                    emes.DestPoint = new PointF(BoundRect.Width + 30, 50);
                }
            }

            else if (st[20] <= TimeMain && TimeMain < st[21])//-----------15
            {
                if ((TimeMain - st[20]) % 20 == 0)
                {
                    // Window 15 mirrors window 14 from the right fifth, heading 30 px past the
                    // left edge. Multiplying before dividing keeps more of the integer result.
                    // With width 402, 402 * 4 / 5 = 321, while 402 / 5 * 4 would give 320.
                    EnemyPlane_TouhouSmall06M emes = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA1", new PointF(Ran.Next(BoundRect.Width * 4 / 5, BoundRect.Width), 0), 6, Math.PI / 2, 1);
                    emes.DestPoint = new PointF(-30, 50);
                }
            }

            else if (st[21] <= TimeMain && TimeMain < st[22])//-----------16
            {
                if ((TimeMain - st[21]) % 20 == 0)
                {
                    // The following windows keep alternating between left and right fifths every
                    // 20 frames. Each left/right pair lowers the target height by 50: 50, 50, 100,
                    // 100, 150, 150, 200, 200.
                    EnemyPlane_TouhouSmall06 emes = new EnemyPlane_TouhouSmall06(StageData, "EnemyA0", new PointF(Ran.Next(0, BoundRect.Width / 5), 0), 6, Math.PI / 2, 0);
                    emes.DestPoint = new PointF(BoundRect.Width + 30, 100);
                }
            }

            else if (st[22] <= TimeMain && TimeMain < st[23]-40)//--------------17
            {
                // Window 17 ends 40 frames before st[23]: 3565 - 40 = 3525. It spawns only at
                // 3450, 3470, 3490 and 3510, and frames 3525 to 3564 match no branch of the chain.
                if ((TimeMain - st[22]) % 20 == 0)
                {
                    EnemyPlane_TouhouSmall06M emes = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA1", new PointF(Ran.Next(BoundRect.Width * 4 / 5, BoundRect.Width), 0), 6, Math.PI / 2, 1);
                    emes.DestPoint = new PointF(-30, 100);
                }
            }

            else if (st[23] <= TimeMain && TimeMain < st[24])//---------------18
            {
                if ((TimeMain - st[23]) % 20 == 0)
                {
                    // From window 18 the names and last arguments move to "EnemyA2"/2 for Small06
                    // from the left and "EnemyA3"/3 for Small06M from the right.
                    EnemyPlane_TouhouSmall06 emes = new EnemyPlane_TouhouSmall06(StageData, "EnemyA2", new PointF(Ran.Next(0, BoundRect.Width / 5), 0), 6, Math.PI / 2, 2);
                    emes.DestPoint = new PointF(BoundRect.Width + 30, 150);
                }
            }

            else if (st[24] <= TimeMain && TimeMain < st[25])
            {
                if ((TimeMain - st[24]) % 20 == 0)
                {
                    EnemyPlane_TouhouSmall06M emes = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA3", new PointF(Ran.Next(BoundRect.Width * 4 / 5, BoundRect.Width), 0), 6, Math.PI / 2, 3);
                    emes.DestPoint = new PointF(-30, 150);
                }
            }

            else if (st[25] <= TimeMain && TimeMain < st[26])
            {
                if ((TimeMain - st[25]) % 20 == 0)
                {
                    EnemyPlane_TouhouSmall06 emes = new EnemyPlane_TouhouSmall06(StageData, "EnemyA2", new PointF(Ran.Next(0, BoundRect.Width / 5), 0), 6, Math.PI / 2, 2);
                    emes.DestPoint = new PointF(BoundRect.Width + 30, 200);
                }
            }

            else if (st[26] <= TimeMain && TimeMain < st[27])//----------19
            {
                if ((TimeMain - st[27]) % 20 == 0)
                {
                    EnemyPlane_TouhouSmall06M emes = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA3", new PointF(Ran.Next(BoundRect.Width * 4 / 5, BoundRect.Width), 0), 6, Math.PI / 2, 3);
                    emes.DestPoint = new PointF(-30, 200);
                }
            }
            else if (st[27] == TimeMain)
            {
                // At 4050 the first boss arrives. Bullets on screen are removed before Boss_Yuka01
                // is constructed. Then the fire emitter and a magic circle scaled to 1.5 are
                // added, and the 3D warp is switched on with color key 2. After this no branch of
                // the chain matches again.
                StageData.RemoveBullets();
                new Boss_Yuka01(StageData);
                // The emitter is positioned from Boss.OriginalPosition, so this line depends on
                // Boss being non-null right after Boss_Yuka01 is constructed on the line above.
                // Keep it after that construction.
                new EmitterBossFire(StageData, Boss.OriginalPosition,Color.Yellow);
                MagicCircle mc = new MagicCircle(StageData, "MagicCircleSix");
                mc.Scale = 1.5f;
                // These two settings stay in force until frame 9000, where they are reset to false
                // and 0.
                Background3D.WarpEnabled = true;
                Background3D.WarpColorKey = 2;
            }
            ////////////////Yuka Solomon

            if (Boss == null)
            {
                // This block is a separate statement evaluated on every call after the chain, and
                // it runs only while Boss is null. Its checks test exact frames or bounded
                // windows, so a frame that passes while a boss is present is not replayed later.
                // For example, if Boss were still set at 6000, the Big02 for that frame would
                // never appear.
                if (st[28] == TimeMain)
                {
                    // Seven EnemyPlane_TouhouBig02 spawns follow, at 6000, 6130, 6250, 6360, 6480,
                    // 6590 and 6715. They alternate left (last argument 0) and right (last
                    // argument 2), with the same destinations as waves 9 to 11.
                    EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 150, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);
                }
                else if (st[29] == TimeMain)
                {
                    EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 2);
                    emesg1.DestPoint = new PointF(150, 150);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);

                }
                else if (st[30] == TimeMain)
                {
                    EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 150, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);

                }
                else if (st[31] == TimeMain)
                {
                    EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 2);
                    emesg1.DestPoint = new PointF(150, 150);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);

                }
                else if (st[32] == TimeMain)
                {
                    EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 150, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);

                }
                else if (st[33] == TimeMain)
                {
                    EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(BoundRect.Width, 0), 5, Math.PI / 2, 2);
                    emesg1.DestPoint = new PointF(150, 150);
                    emesg1.DestPoint2 = new PointF(-100, BoundRect.Bottom / 2);

                }
                else if (st[34] == TimeMain)
                {
                    EnemyPlane_TouhouBig02 emesg1 = new EnemyPlane_TouhouBig02(StageData, "EnemyA8", new PointF(0, 0), 5, Math.PI / 2, 0);
                    emesg1.DestPoint = new PointF(BoundRect.Width - 150, 150);
                    emesg1.DestPoint2 = new PointF(BoundRect.Width + 100, BoundRect.Bottom / 2);

                }

                else if (st[36] - 20 <= TimeMain && TimeMain < st[37])
                {
                    // This window starts 20 frames before st[36], at 6940, and the modulus is
                    // shifted by the same 20, so the first spawn lands exactly on 6940. Spawns
                    // follow every 20 frames up to 7060, seven in all.
                    if ((TimeMain - st[36] + 20) % 20 == 0)
                    {
                        // Small06M enters at x = BoundRect.Width at a height from Ran.Next(0, 100)
                        // and heads 100 px past the left edge at height 200. GhostingColor and
                        // GhostingCount are set on every enemy in these windows: yellow for
                        // Small06M, green for Small06, and a count of 20.
                        EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA3", new PointF(BoundRect.Width, Ran.Next(0, 100)), 6, Math.PI / 2, 3);
                        emesg1.DestPoint = new PointF(-100, 200);
                        emesg1.GhostingColor = Color.Yellow;
                        emesg1.GhostingCount = 20;
                       
                    }
                }
                else if (st[37] <= TimeMain && TimeMain < st[38])
                {
                    if ((TimeMain - st[37]) % 20 == 0)
                    {
                        // The next windows alternate Small06 from the left edge, heading 100 px
                        // past the right edge, with Small06M from the right. Each pair lowers the
                        // target height, through 200, 300 and 400, to BoundRect.Height / 2 in the
                        // last window, which ends at 7795.
                        EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA2", new PointF(0, Ran.Next(0, 100)), 6, Math.PI / 2, 2);
                        emesg1.DestPoint = new PointF(BoundRect.Width + 100, 200);
                        emesg1.GhostingColor = Color.Green;
                        emesg1.GhostingCount = 20;
                    }
                }
                else if (st[38] <= TimeMain && TimeMain < st[39])
                {
                    if ((TimeMain - st[38]) % 20 == 0)
                    {
                        EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA3", new PointF(BoundRect.Width, Ran.Next(0, 100)), 6, Math.PI / 2, 3);
                        emesg1.DestPoint = new PointF(-100, 300);
                        emesg1.GhostingColor = Color.Yellow;
                        emesg1.GhostingCount = 20;
                    }
                }
                else if (st[39] <= TimeMain && TimeMain < st[40])
                {
                    if ((TimeMain - st[39]) % 20 == 0)
                    {
                        EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA2", new PointF(0, Ran.Next(0, 100)), 6, Math.PI / 2, 2);
                        emesg1.DestPoint = new PointF(BoundRect.Width + 100, 300);
                        emesg1.GhostingColor = Color.Green;
                        emesg1.GhostingCount = 20;
                    }
                }
                else if (st[40] <= TimeMain && TimeMain < st[41])
                {
                    if ((TimeMain - st[40]) % 20 == 0)
                    {
                        EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA3", new PointF(BoundRect.Width, Ran.Next(0, 100)), 6, Math.PI / 2, 3);
                        emesg1.DestPoint = new PointF(-100, 400);
                        emesg1.GhostingColor = Color.Yellow;
                        emesg1.GhostingCount = 20;
                    }
                }
                else if (st[41] <= TimeMain && TimeMain < st[42])
                {
                    if ((TimeMain - st[41]) % 20 == 0)
                    {
                        EnemyPlane_TouhouSmall06 emesg1 = new EnemyPlane_TouhouSmall06(StageData, "EnemyA2", new PointF(0, Ran.Next(0, 100)), 6, Math.PI / 2, 2);
                        emesg1.DestPoint = new PointF(BoundRect.Width + 100, 400);
                        emesg1.GhostingColor = Color.Green;
                        emesg1.GhostingCount = 20;
                    }
                }
                else if (st[42] <= TimeMain && TimeMain < st[43])
                {
                    if ((TimeMain - st[42]) % 20 == 0)
                    {
                        EnemyPlane_TouhouSmall06M emesg1 = new EnemyPlane_TouhouSmall06M(StageData, "EnemyA3", new PointF(BoundRect.Width, Ran.Next(0, 100)), 6, Math.PI / 2, 3);
                        emesg1.DestPoint = new PointF(-100, BoundRect.Height/2);
                        emesg1.GhostingColor = Color.Yellow;
                        emesg1.GhostingCount = 20;
                    }
                }
                else if (st[44] == TimeMain)
                {
                    // At 7920 a single EnemyPlane_TouhouBig04 enters from the top centre and stops
                    // at (Width / 2, 150). It passes 2 where the other enemies pass 5 or 6, and no
                    // event in this block falls between 7795 and this frame.
                    EnemyPlane_TouhouBig04 emp = new EnemyPlane_TouhouBig04(StageData, "EnemyA8", new PointF(BoundRect.Width / 2, 0), 2, Math.PI / 2, 3);
                    emp.DestPoint = new PointF(BoundRect.Width / 2, 150);
                }

                else if (st[45] == TimeMain)
                {
                    // At 8350 an EnemyPlane_TouhouBig05 repeats the same centred entry, with last
                    // argument 1. It is the last event in the Boss == null block.
                    EnemyPlane_TouhouBig05 emp = new EnemyPlane_TouhouBig05(StageData, "EnemyA8", new PointF(BoundRect.Width / 2, 0), 2, Math.PI / 2, 1);
                    emp.DestPoint = new PointF(BoundRect.Width / 2, 150);
                }
            }

            // Sits outside both the chain and the Boss == null block, so the second boss at 9000
            // is created whether or not Boss is set at that frame. As at 4050, bullets are cleared
            // before the boss is constructed, and the warp turned on at 4050 is switched off here.
            if (st[46] == TimeMain)
            {
                StageData.RemoveBullets();
                new Boss_Yuka02(StageData);
                Background3D.WarpEnabled = false;
                Background3D.WarpColorKey = 0;
            }
            else if (st[46] + 100 == TimeMain)
            {
                // At 9000 + 100 = 9100, one of two story scenes is created. A MyPlane_Aya gets
                // Story_TouhouStage02_01, and any other plane type gets Story_TouhouStage02_01A.
                if (MyPlane is MyPlane_Aya)
                {
                    new Story_TouhouStage02_01(StageData);
                }
                else
                {
                    new Story_TouhouStage02_01A(StageData);
                }
            }
        }

        public override void BGM_ON()
        {
            // Hands the track to StageData.ChangeBGM. The path is relative, beginning with .\BGM\,
            // and its file name matches the title text created on frame 1.
            StageData.ChangeBGM(@".\BGM\嘆きのWhiteFlower.wav", true);
        }
    }
}
