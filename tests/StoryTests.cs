/*
 * Drives stage 1 through GameDriver to its pre-fight and post-fight dialogues. The tests check
 * that a story holds the boss and then releases it, that lines advance on a Z press or quickly
 * under Ctrl, that menu choices pick the script and music loop, and that the stage ends. Each test
 * builds its own driver inside a using block, so no game state carries between tests. The helpers
 * write the main clock directly to jump ahead instead of playing through earlier frames.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Shooting.Tests
{
    public class StoryTests
    {
        /// <summary>
        /// Stage 1 from the title, the clock set to TimeEvent[13]-1: Boss_Milk enters on the next frame
        /// and its dialogue 80 frames later (its first line is run on the frame it opens).
        /// </summary>
        static BaseStory ReachPreFightDialogue(GameDriver game, int difficultyDowns, int planeDowns)
        {
            FlowTests.StartStage1(game, difficultyDowns, planeDowns);
            // Writing TimeMain directly skips every earlier frame of the stage.
            game.StageData.TimeMain = 6199;
            // Allows 100 frames, which covers the 81 frames the summary gives before the dialogue
            // opens.
            game.Until(() => game.StageData.Story != null, 100);
            return game.StageData.Story;
        }

        static void SkipDialogue(GameDriver game)
        {
            // Held Ctrl advances one line per frame, so 30 frames bounds the whole script.
            game.Press(Keys.ControlKey);
            game.Until(() => game.StageData.Story == null, 30);
            // Releasing Ctrl here keeps later frames from seeing a held key.
            game.Release(Keys.ControlKey);
        }

        [Fact]
        public void PreFightDialogueHoldsTheBoss()
        {
            using (GameDriver game = new GameDriver())
            {
                ReachPreFightDialogue(game, 0, 0);
                BaseBossTouhou boss = game.StageData.Boss;
                // Snapshots the boss clock and health, which neither the 1000-point hit nor 30
                // frames may change while the dialogue keeps the boss disabled.
                int time = boss.Time, hp = boss.HealthPoint;
                boss.Hurt(1000);
                game.Frames(30);
                Assert.False(boss.Enabled);
                Assert.Equal(time, boss.Time);
                Assert.Equal(hp, boss.HealthPoint);
            }
        }

        [Fact]
        public void DialogueAdvancesOneLinePerZPress()
        {
            using (GameDriver game = new GameDriver())
            {
                BaseStory story = ReachPreFightDialogue(game, 0, 0);
                // Without a key press the story stays at Time 0.
                game.Frames(5);
                Assert.Equal(0, story.Time);
                game.Press(Keys.Z);
                // Holding Z for ten frames moves only one step, so a held key does not repeat.
                game.Frames(10);
                Assert.Equal(1, story.Time);
                game.Release(Keys.Z);
                // One released frame lets the next press count as new, which moves Time from 1 to
                // 2.
                game.Frames(1);
                game.Press(Keys.Z);
                game.Frames(1);
                Assert.Equal(2, story.Time);
            }
        }

        [Fact]
        public void DialogueRunsFastWhileCtrlIsHeld()
        {
            using (GameDriver game = new GameDriver())
            {
                BaseStory story = ReachPreFightDialogue(game, 0, 0);
                game.Press(Keys.ControlKey);
                // With Ctrl held, each of the three frames advances one step, taking Time from 0
                // to 3.
                game.Frames(3);
                Assert.Equal(3, story.Time);
            }
        }

        [Fact]
        public void PreFightDialogueEndStartsTheFightAndItsMusic()
        {
            using (GameDriver game = new GameDriver())
            {
                ReachPreFightDialogue(game, 0, 0);
                BaseBossTouhou boss = game.StageData.Boss;
                // Keeps the current BGM object, so a different reference after the dialogue shows
                // the music changed.
                object bgm = game.StageData.GlobalData.BGM;
                SkipDialogue(game);
                Assert.True(boss.Enabled);
                Assert.NotSame(bgm, game.StageData.GlobalData.BGM);
                int time = boss.Time;
                // Five frames add exactly five to the boss clock, so it runs every frame once
                // released.
                game.Frames(5);
                Assert.Equal(time + 5, boss.Time);
            }
        }

        [Fact]
        public void PostFightDialogueEndsTheStage()
        {
            using (GameDriver game = new GameDriver())
            {
                ReachPreFightDialogue(game, 0, 0);
                SkipDialogue(game);
                StageDataPackage data = game.StageData;
                // Beaten the way player shots would: the boss guards its invincible frames itself.
                for (int i = 0; i < 1500 && data.Story == null; i++)
                {
                    // Deals full MaxHP on every frame, for up to 1500 frames, until a story opens.
                    // The null check covers frames with no boss set.
                    if (data.Boss != null) data.Boss.Hurt(data.Boss.MaxHP);
                    game.Frames(1);
                }
                Assert.IsType<Story_TouhouStage01_02A>(data.Story);
                game.Frames(1);
                SkipDialogue(game);
                // The end of the post-fight story adds an EndStage effect, and the game then
                // reaches the stage 2 state within 300 frames.
                Assert.Contains(data.EffectList, e => e is EndStage);
                game.Until(() => game.Game.CurrentState is GameState_TouhouStage02, 300);
            }
        }

        /// <summary>
        /// The plane picks the script; the difficulty picks how its end loops the boss music
        /// (Hard and above the whole track, below it a marked section).
        /// </summary>
        [Fact]
        public void PlaneChoosesTheDialogueAndDifficultyTheMusicLoop()
        {
            // Fields are difficulty downs, plane downs, expected story type and expected
            // BGMLoopEnd. No downs gives script 01A with a nonzero loop end, while two and one
            // downs give script 01 with 0.
            var cases = new[] { Tuple.Create(0, 0, typeof(Story_TouhouStage01_01A), 3216000),
                                Tuple.Create(2, 1, typeof(Story_TouhouStage01_01), 0) };
            foreach (var c in cases)
            {
                // A fresh driver per case keeps the menu choices of one case from affecting the
                // next.
                using (GameDriver game = new GameDriver())
                {
                    Assert.IsType(c.Item3, ReachPreFightDialogue(game, c.Item1, c.Item2));
                    SkipDialogue(game);
                    Assert.True(game.StageData.Boss.Enabled);
                    Assert.Equal(c.Item4, game.StageData.GlobalData.BGMLoopEnd);
                }
            }
        }

        [Fact]
        public void StageStartEffectsLeaveTheirListsAfterTheirLifeTime()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                StageDataPackage data = game.StageData;
                // By main time 31, four TextTwinkle effects exist, and all must be gone within 170
                // more frames.
                game.Until(() => data.TimeMain >= 31, 40);
                Assert.Equal(4, data.EffectList.Count(e => e is TextTwinkle));
                game.Until(() => !data.EffectList.Any(e => e is TextTwinkle), 170);

                data.TimeMain = 1234;   // TimeEvent[3]: the stage title and its petals
                // After 81 frames from the jump, all four title objects are present. The wait that
                // follows then requires each of them gone within 400 frames.
                game.Frames(81);
                Assert.Contains(data.Particle3D.ParticleList, p => p is StageTitle3D);
                Assert.Contains(data.Particle3D.ParticleList, p => p is Particle3D4);
                Assert.Contains(data.EffectList, e => e is StageTitle);
                Assert.Contains(data.EffectList, e => e is StageTitlePetal2);
                game.Until(() => !data.Particle3D.ParticleList.Any(p => p is StageTitle3D || p is Particle3D4)
                    && !data.EffectList.Any(e => e is StageTitle || e is StageTitlePetal2), 400);
            }
        }
    }
}
