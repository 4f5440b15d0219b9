/*
 * Drives the game from its title menu with taps of keys and checks the flow between states: menus
 * and the music room, starting stage 1 with a chosen difficulty and plane, stage 1 wave timing,
 * pause, game over, stage clears and the final return to the title, plus the HUD lines.
 * StartStage1 is shared with the other test classes as the usual way into stage 1. Every test
 * builds its own GameDriver, so no state carries between tests.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SlimDX.DirectSound;
using Xunit;

namespace Shooting.Tests
{
    public class FlowTests
    {
        /// <summary>
        /// Start, a difficulty (Down moves from Easy), then a plane (Down moves to the second).
        /// </summary>
        public static void StartStage1(GameDriver game, int difficultyDowns, int planeDowns)
        {
            // After five frames the title menu is up to take the first Z.
            game.Frames(5);
            game.Tap(Keys.Z);
            for (int i = 0; i < difficultyDowns; i++) game.Tap(Keys.Down);
            game.Tap(Keys.Z);
            for (int i = 0; i < planeDowns; i++) game.Tap(Keys.Down);
            game.Tap(Keys.Z);
            // Each Tap runs 27 frames; the stage state must appear within 60 more.
            game.Until(() => game.Game.CurrentState is GameState_TouhouStage01, 60);
        }

        // Z pressed every other frame (a dialogue line a press) until done holds.
        private static void MashZUntil(GameDriver game, Func<bool> done, int limit)
        {
            // Until calls the condition once before each frame, so the press alternates frame by
            // frame and each fresh press can advance one line.
            int n = 0;
            game.Until(() =>
            {
                if (n++ % 2 == 0) game.Press(Keys.Z); else game.Release(Keys.Z);
                return done();
            }, limit);
            // Leaves Z up so that a later step doesn't start with it held.
            game.Release(Keys.Z);
        }

        /// <summary>
        /// The last group in MenuGroupList is the one on top, the one taking keys.
        /// </summary>
        private static BaseMenuGroup TopMenu(GameDriver game)
        {
            return game.StageData.MenuGroupList.Last();
        }

        [Fact]
        public void ChosenDifficultyAndPlaneReachStage1()
        {
            using (GameDriver game = new GameDriver())
            {
                // Two Downs give Hard and one Down gives the second plane.
                StartStage1(game, 2, 1);
                Assert.Equal(DifficultLevel.Hard, game.StageData.Difficulty);
                Assert.IsType<MyPlane_Aya>(game.StageData.MyPlane);
                int start = game.StageData.TimeMain;
                game.Frames(10);
                // Each frame of the stage adds exactly one to TimeMain.
                Assert.Equal(start + 10, game.StageData.TimeMain);
            }
        }

        [Fact]
        public void Stage1WavesStartOnTheirMarksAndNoEarlier()
        {
            using (GameDriver game = new GameDriver())
            {
                StartStage1(game, 0, 0);
                StageDataPackage data = game.StageData;
                data.MyPlane.Life = 5;
                // The first enemy of each of the first three waves comes on the wave's mark.
                foreach (int mark in new[] { 110, 470, 860 })
                {
                    // Setting the clock to one before the mark makes the next frame the mark
                    // itself.
                    data.TimeMain = mark - 1;
                    int before = data.EnemyPlaneList.OfType<EnemyPlane_TouhouSmall01>().Count();
                    game.Frames(1);
                    Assert.Equal(before + 1, data.EnemyPlaneList.OfType<EnemyPlane_TouhouSmall01>().Count());
                }
                // The fifth wave's small enemies come from its mark (2000) on, none before.
                data.TimeMain = 1849;
                game.Frames(150);
                Assert.Empty(data.EnemyPlaneList.OfType<EnemyPlane_TouhouSmall02>());
                game.Frames(1);
                Assert.Single(data.EnemyPlaneList.OfType<EnemyPlane_TouhouSmall02>());
            }
        }

        [Fact]
        public void MusicRoomPlaysTheChosenTrackAndXLeaves()
        {
            using (GameDriver game = new GameDriver())
            {
                game.Frames(5);
                // Down then Z on the title opens the music room; Down then Z in it plays the
                // second track.
                game.Tap(Keys.Down);
                game.Tap(Keys.Z);
                MenuGroup_MusicRoom room = Assert.IsType<MenuGroup_MusicRoom>(TopMenu(game));
                SecondarySoundBuffer titleMusic = game.Game.GlobalData.BGM;
                game.Tap(Keys.Down);
                game.Tap(Keys.Z);
                // DescriptionBox is private, so it is read through reflection.
                StoryBox box = (StoryBox)typeof(MenuGroup_MusicRoom)
                    .GetField("DescriptionBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(room);
                Assert.Contains("春之小径", box.Text);
                Assert.NotSame(titleMusic, game.Game.GlobalData.BGM);
                Assert.NotEqual(BufferStatus.None, game.Game.GlobalData.BGM.Status);
                // X closes the room and leaves only the main menu.
                game.Tap(Keys.X);
                Assert.IsType<MenuGroup_Main>(Assert.Single(game.StageData.MenuGroupList));
            }
        }

        [Fact]
        public void PauseResumesTheSameStageThenLeavesForTheTitle()
        {
            using (GameDriver game = new GameDriver())
            {
                StartStage1(game, 0, 0);
                IGameState stage = game.Game.CurrentState;
                // Escape is held for one frame only, so it can't reopen the pause menu after the
                // resume.
                game.Press(Keys.Escape);
                game.Frames(1);
                game.Release(Keys.Escape);
                Assert.IsType<GameState_PauseMenu>(game.Game.CurrentState);
                int paused = game.StageData.TimeMain;
                game.Frames(5);
                // Z on the first item resumes; the same state object comes back, not a new one.
                game.Tap(Keys.Z);
                Assert.Same(stage, game.Game.CurrentState);
                // The stage runs again only after the resume, so the Tap's frames add 1 to 10 to
                // the clock.
                Assert.InRange(game.StageData.TimeMain, paused + 1, paused + 10);
                Assert.Empty(game.StageData.MenuGroupList);

                // Escape, Down, Z: pause again and take the second item, back to the title.
                game.Tap(Keys.Escape);
                game.Tap(Keys.Down);
                game.Tap(Keys.Z);
                Assert.IsType<GameState_Title>(game.Game.CurrentState);
                Assert.IsType<MenuGroup_Main>(Assert.Single(game.StageData.MenuGroupList));
            }
        }

        [Fact]
        public void LosingTheLastLifeOpensGameOverThenTheTitle()
        {
            using (GameDriver game = new GameDriver())
            {
                StartStage1(game, 0, 0);
                MyPlane plane = game.StageData.MyPlane;
                game.Until(() =>
                {
                    // PreMiss is only called while a stage is running, so no miss is forced while
                    // the game-over menu opens.
                    if (game.Game.CurrentState is BaseStage) plane.PreMiss();
                    return game.Game.CurrentState is GameState_GameOverMenu;
                }, 600);
                Assert.Equal(0, plane.Life);
                Assert.IsType<MenuGroup_GameOver>(TopMenu(game));
                game.Frames(5);
                game.Tap(Keys.Z);
                Assert.IsType<GameState_Title>(game.Game.CurrentState);
            }
        }

        [Fact]
        public void BeatingBoss1EndsTheStageIntoStage2WithScoreLivesAndBombs()
        {
            using (GameDriver game = new GameDriver())
            {
                StartStage1(game, 0, 0);
                MyPlane plane = game.StageData.MyPlane;
                // Lives are set so the fight can't end the run; Spell 0 checks that bombs carry
                // into stage 2.
                plane.Life = 5;
                plane.Spell = 0;
                // Ten frames before the boss's mark; Z is mashed through the dialogues before and
                // after the fight.
                game.StageData.TimeMain = 6190;
                MashZUntil(game, () =>
                {
                    // 3000 damage a frame beats each life quickly once the boss exists.
                    if (game.StageData.Boss != null) game.StageData.Boss.Hurt(3000);
                    return game.Game.CurrentState is GameState_TouhouStage02;
                }, 3000);
                MyPlane next = game.StageData.MyPlane;
                Assert.True(plane.Score >= 1000000);
                Assert.Equal(plane.Score, next.Score);
                Assert.Equal(plane.Life, next.Life);
                Assert.True(next.Life > 2);
                // Stage 2 keeps the Spell 0 from stage 1 rather than the count a fresh plane would
                // get.
                Assert.Equal(0, next.Spell); // carried, not the new plane's 3
            }
        }

        [Fact]
        public void EndingStage3ReturnsToTheTitleAndANewGameStartsFresh()
        {
            using (GameDriver game = new GameDriver())
            {
                StartStage1(game, 0, 0);
                game.StageData.MyPlane.Life = 5;
                // Ends stage 1 at once and goes to stage 3, so only the closing dialogue is left
                // to play.
                new EndStage(game.StageData, "St3", false);
                game.Until(() => game.Game.CurrentState is GameState_TouhouStage03, 300);
                game.Frames(5);
                // Making the closing dialogue directly skips the stage 3 boss.
                new Story_TouhouStage03_02A(game.StageData);
                MashZUntil(game, () => game.Game.CurrentState is GameState_Title, 400);
                Assert.IsType<MenuGroup_Main>(Assert.Single(game.StageData.MenuGroupList));
                StartStage1(game, 0, 0);
                // A fresh game starts with 2 lives and 0 score, not with those of the run before.
                Assert.Equal(2, game.StageData.MyPlane.Life);
                Assert.Equal(0, game.StageData.MyPlane.Score);
            }
        }

        [Fact]
        public void MenuMovesOncePerPressWrapsAndIgnoresKeysHeldFromBefore()
        {
            using (GameDriver game = new GameDriver())
            {
                game.Frames(5);
                BaseMenuGroup main = TopMenu(game);
                // Down held for ten frames still moves the menu by one item only.
                game.Press(Keys.Down);
                game.Frames(10);
                game.Release(Keys.Down);
                game.Frames(1);
                Assert.Equal(1, main.MenuSelectIndex);
                // Up twice from 1 reaches 0 and then wraps to 2, the last item; Down from 2 wraps
                // back to 0.
                game.Tap(Keys.Up);
                game.Tap(Keys.Up);
                Assert.Equal(2, main.MenuSelectIndex);
                // Only the item under the cursor is marked as selected.
                Assert.Single(main.MenuItemList, item => item.Selected);
                Assert.True(main.MenuItemList[2].Selected);
                game.Tap(Keys.Down);
                Assert.Equal(0, main.MenuSelectIndex);

                // Z held through Start: the difficulty menu opens but takes no Z until it is released.
                game.Press(Keys.Z);
                game.Frames(60);
                Assert.IsType<MenuGroup_WeaponSelect>(TopMenu(game));
                Assert.Equal(2, game.StageData.MenuGroupList.Count);
                game.Release(Keys.Z);
                // After the release, one frame passes so that the next Z counts as a new press.
                game.Frames(1);
                game.Tap(Keys.Z);
                Assert.IsType<MenuGroup_CharacterSelect>(TopMenu(game));
            }
        }

        [Fact]
        public void HudFollowsThePlayerAndTheBoss()
        {
            using (GameDriver game = new GameDriver())
            {
                StartStage1(game, 0, 0);
                var hud = game.StageData.InterfaceList;
                // Picks the Life_Line that isn't a MySpell_Line, the lives line.
                Life_Line lives = hud.OfType<Life_Line>().Single(x => !(x is MySpell_Line));
                MySpell_Line bombs = hud.OfType<MySpell_Line>().Single();
                HP_Line hp = hud.OfType<HP_Line>().Single();
                SpellClock clock = hud.OfType<SpellClock>().Single();
                game.Frames(30);
                // A miss and then a bomb: lives fall from 2 to 1 and bombs from 3 to 2.
                game.StageData.MyPlane.PreMiss();
                game.Tap(Keys.X);
                Assert.Equal(1, lives.Life);
                Assert.Equal(2, bombs.Life);
                // No boss yet, so the boss HP line is fully transparent.
                Assert.Equal(0, hp.TransparentValue);

                game.StageData.TimeMain = 6190;
                game.Until(() => game.StageData.Boss != null, 20);
                BaseBossTouhou boss = game.StageData.Boss;
                // The HP line may take several frames to catch up with the boss's health.
                game.Until(() => hp.HP == boss.HealthPoint, 60);
                Assert.Equal(boss.MaxHP, hp.MaxHP);
                Assert.True(hp.TransparentValue > 0);
                boss.Hurt(2500);
                game.Frames(1);
                Assert.Equal(boss.HealthPoint, hp.HP);
                // The clock shows SpellTime less Time.
                Assert.Equal(boss.SpellTime - boss.Time, clock.TimeRemaining);

                // Where the decimal separator is a comma, the clock still draws its point.
                CultureInfo culture = CultureInfo.CurrentCulture;
                // German culture uses a comma as the decimal separator; a frame drawn under it
                // must not fail.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                try { game.Frames(1); }
                finally { CultureInfo.CurrentCulture = culture; }
            }
        }
    }
}
