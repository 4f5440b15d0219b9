/*
 * Runs the game through GameDriver and checks its per-frame engine rules: how objects move, age,
 * fade and leave their lists, how music starts, switches and loops, when keys reach the plane, and
 * the strict circle hit test. Most tests first start stage 1 with FlowTests.StartStage1 and then
 * make objects directly in its StageDataPackage. The music-loop test writes a short silent WAV to
 * the temp folder and deletes it afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SlimDX.DirectSound;
using Xunit;

namespace Shooting.Tests
{
    public class EngineTests
    {
        [Fact]
        public void StageFrameMovesAgesFadesAndRemovesObjects()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                StageDataPackage sd = game.StageData;
                // The effect moves 2 px a frame along direction 0, so one frame takes X from 100
                // to 102; one frame at a velocity of -20 is expected to leave TransparentValue at
                // 235.
                BaseEffect fx = new BaseEffect(sd, null, new PointF(100, 100), 2, 0) { LifeTime = 10, TransparentVelocity = -20 };
                // The bullet starts 10 px right of the field and moves away at 5 px a frame; the
                // test expects it to be kept after one frame and gone by the third.
                BaseBullet bullet = new BaseBullet(sd, null, new PointF(sd.BoundRect.Width + 10, 200), 5, 0);
                game.Frames(1);
                Assert.Equal(1, fx.Time);
                Assert.Equal(102f, fx.Position.X, 3);
                Assert.Equal(235, fx.TransparentValue);
                Assert.Contains(bullet, sd.BulletList);
                game.Frames(2);
                Assert.DoesNotContain(bullet, sd.BulletList);
                // LifeTime 10: after ten frames in all the effect is still listed, and it is gone
                // on the eleventh.
                game.Frames(7);
                Assert.Contains(fx, sd.EffectList);
                game.Frames(1);
                Assert.DoesNotContain(fx, sd.EffectList);
            }
        }

        [Fact]
        public void StageMusicStartsAndTheBossDialogueSwitchesIt()
        {
            using (GameDriver game = new GameDriver())
            {
                // Two frames let the title state pick its music before it is read.
                game.Frames(2);
                GlobalDataPackage g = game.Game.GlobalData;
                SecondarySoundBuffer title = g.BGM;
                FlowTests.StartStage1(game, 0, 0);
                SecondarySoundBuffer stage = g.BGM;
                Assert.NotSame(title, stage);
                // Switching to the stage is expected to stop the title buffer, not just replace
                // the reference.
                Assert.Equal(BufferStatus.None, title.Status);
                Assert.True((stage.Status & BufferStatus.Playing) != 0);

                // One frame before the boss dialogue's mark; the stage music must stay on while
                // the dialogue runs.
                game.StageData.TimeMain = 6199;
                game.Until(() => game.StageData.Story != null, 100);
                Assert.Same(stage, g.BGM);
                // Ctrl held skips the dialogue; the new music starts only when the dialogue ends.
                game.Press(Keys.ControlKey);
                game.Until(() => game.StageData.Story == null, 60);
                game.Release(Keys.ControlKey);
                Assert.NotSame(stage, g.BGM);
                Assert.Equal(BufferStatus.None, stage.Status);
                Assert.True((g.BGM.Status & BufferStatus.Playing) != 0);
                Assert.Equal(1599000, g.BGMLoopStart);
                Assert.Equal(3216000, g.BGMLoopEnd);
            }
        }

        [Fact]
        public void KeyPressedInTheWindowMovesThePlayerOnTheNextFrame()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                MyPlane plane = game.StageData.MyPlane;
                float x = plane.Position.X;
                game.Press(Keys.Left);
                // Press only reaches the form's key handler, so the flag stays false until a frame
                // has run.
                Assert.False(KClass.Key_Left);
                game.Frames(1);
                Assert.True(KClass.Key_Left);
                Assert.True(plane.Position.X < x);
                game.Release(Keys.Left);
                game.Frames(1);
                Assert.False(KClass.Key_Left);
            }
        }

        /// <summary>
        /// Removes itself from BulletList inside its own Ctrl, so the frame loop has to keep going
        /// over a list that shrinks while it is being walked.
        /// </summary>
        private class SelfRemovingBullet : BaseBullet
        {
            public SelfRemovingBullet(StageDataPackage sd)
                : base(sd, null, new PointF(50, 50), 0, 0)
            {
            }

            public override void Ctrl()
            {
                base.Ctrl();
                BulletList.Remove(this);
            }
        }

        [Fact]
        public void ObjectsRemovingThemselvesDoNotStopTheOthersOfTheirList()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                StageDataPackage sd = game.StageData;
                sd.BulletList.Clear();
                BaseBullet first = new SelfRemovingBullet(sd);
                BaseBullet second = new SelfRemovingBullet(sd);
                BaseBullet stays = new BaseBullet(sd, null, new PointF(60, 50), 0, 0);
                game.Frames(1);
                // Every bullet, including the one after both removals, must have been updated once
                // (Time 1), and only the one that stayed is still listed.
                Assert.Equal(new[] { 1, 1, 1 }, new[] { first.Time, second.Time, stays.Time });
                Assert.Equal(new[] { stays }, sd.BulletList.ToArray());
            }
        }

        [Fact]
        public void RemoveBulletsKeepsOnlyUnremoveableOnesAndLeavesEndEffects()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                StageDataPackage sd = game.StageData;
                sd.BulletList.Clear();
                // Made with a sprite name and without UnRemoveable, so RemoveBullets takes it.
                new BaseBullet(sd, "EnemyA0", new PointF(60, 50), 0, 0);
                BaseBullet kept = new BaseBullet(sd, null, new PointF(70, 50), 0, 0) { UnRemoveable = true };
                int effects = sd.EffectList.Count;
                sd.RemoveBullets();
                Assert.Equal(new[] { kept }, sd.BulletList.ToArray());
                // The one removed bullet leaves one new effect behind.
                Assert.Equal(effects + 1, sd.EffectList.Count);
                // The new effect also has to survive a frame of update and drawing.
                game.Frames(1);
            }
        }

        [Fact]
        public void TransparencyStaysWithinZeroAndMaxTransparent()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                BaseEffect fx = new BaseEffect(game.StageData, "EnemyA0", new PointF(100, 100), 0, 0);
                fx.TransparentValue = 50;
                fx.TransparentVelocity = -30;
                // From 50 at -30 a frame: 20 after one frame, then clamped at 0 instead of -10.
                game.Frames(2);
                Assert.Equal(0, fx.TransparentValue);
                fx.MaxTransparent = 200;
                fx.TransparentVelocity = 120;
                // At +120 a frame: 120, then 240 clamped to the MaxTransparent of 200.
                game.Frames(2);
                Assert.Equal(200, fx.TransparentValue);
                fx.MaxTransparent = 100;
                // Lowering MaxTransparent clamps the current value at once, before any frame runs.
                Assert.Equal(100, fx.TransparentValue);
                game.Frames(1);
            }
        }

        [Fact]
        public void HitCheckUsesTheRegionSumOrTheGivenRadiusStrictly()
        {
            // The centres are 10 apart (dx 6, dy 8), so with regions 4 + 6 = 10 the strict test
            // misses, and 4 + 7 = 11 hits from either side.
            BaseObject a = new BaseObject { Position = new PointF(100, 100), Region = 4 };
            BaseObject b = new BaseObject { Position = new PointF(106, 108), Region = 6 };
            Assert.False(a.HitCheck(b));
            b.Region = 7;
            Assert.True(a.HitCheck(b));
            Assert.True(b.HitCheck(a));
            // A given radius replaces the region sum: 10 misses and 11 hits at the same distance
            // of 10.
            Assert.False(a.HitCheck(b, 10));
            Assert.True(a.HitCheck(b, 11));
        }

        [Fact]
        public void MusicPastLoopEndGoesBackToLoopStartOnTheNextFrame()
        {
            // A unique name keeps parallel or repeated runs from sharing the file.
            string wav = Path.Combine(Path.GetTempPath(), "engine-loop-" + Guid.NewGuid().ToString("N") + ".wav");
            // 160000 one-byte samples at 8000 bytes a second: 20 seconds, so byte positions up to
            // 160000 are valid.
            WriteSilentWav(wav, 8000 * 20);
            try
            {
                using (GameDriver game = new GameDriver())
                {
                    game.Frames(2);
                    GlobalDataPackage g = game.Game.GlobalData;
                    game.StageData.ChangeBGM(wav, 16000, 0, 255, 8000, 40000);
                    // The test expects play to start at 16000 and to stay before the loop end of
                    // 40000.
                    Assert.InRange(g.BGM.CurrentPlayPosition, 16000, 39999);
                    game.Frames(1);
                    Assert.InRange(g.BGM.CurrentPlayPosition, 16000, 39999);
                    g.BGM.CurrentPlayPosition = 50000;
                    game.Frames(1);
                    // Moved past 40000, the next frame is expected to jump back to 8000; the upper
                    // bound leaves room for the little playing done since the jump.
                    Assert.InRange(g.BGM.CurrentPlayPosition, 8000, 15999);
                    Assert.True((g.BGM.Status & BufferStatus.Playing) != 0);
                }
            }
            finally
            {
                File.Delete(wav);
            }
        }

        /// <summary>
        /// 8 kHz, 8-bit mono: one byte a sample.
        /// </summary>
        private static void WriteSilentWav(string path, int samples)
        {
            // Writes a canonical 44-byte PCM RIFF header and then the samples.
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray());
                // RIFF chunk size: the rest of the 36 header bytes plus the data.
                w.Write(36 + samples);
                w.Write("WAVEfmt ".ToCharArray());
                // fmt chunk size 16, format 1 (PCM), 1 channel.
                w.Write(16);
                w.Write((short)1);
                w.Write((short)1);
                // Sample rate, then byte rate; both are 8000 because each sample is one byte.
                w.Write(8000);
                w.Write(8000);
                // Block align 1 byte, 8 bits a sample.
                w.Write((short)1);
                w.Write((short)8);
                w.Write("data".ToCharArray());
                w.Write(samples);
                byte[] data = new byte[samples];
                // 8-bit PCM is unsigned, so 128 is the silent midpoint.
                for (int i = 0; i < samples; i++) data[i] = 128;
                w.Write(data);
            }
        }
    }
}
