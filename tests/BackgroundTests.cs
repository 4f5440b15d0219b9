/*
 * xUnit tests that run the game frame by frame through GameDriver and check the 3D background
 * layer of each stage. They cover which environment and pieces each stage builds, the camera's
 * scrolling and its wrap in stage 1, the warp tint that comes and goes with the bosses, the
 * removal of pieces and particles once their lifetime is over, and the clearing of the layer
 * between stages. Every test starts stage 1 with FlowTests.StartStage1. The tests then steer the
 * game by writing StageData fields directly (TimeMain, StateSwitchData, the player's Life) and
 * reading the results after a set number of frames.
 */
using System;
using System.Drawing;
using System.Linq;
using Xunit;

namespace Shooting.Tests
{
    public class BackgroundTests
    {
        /// <summary>
        /// Reads a public field named CameraPosition by reflection, so it works with any
        /// environment whose concrete type has such a field holding a SlimDX.Vector3; for any other
        /// type the lookup or the cast throws.
        /// </summary>
        private static float CameraY(IEnvironment envi)
        {
            return ((SlimDX.Vector3)envi.GetType().GetField("CameraPosition").GetValue(envi)).Y;
        }

        /// <summary>
        /// Requests a stage change with NeedInit and runs a single frame; TimeMain back at 0 shows
        /// that the switch took effect within that frame.
        /// </summary>
        private static void SwitchTo(GameDriver game, string stage)
        {
            game.StageData.StateSwitchData = new StateSwitchDataPackage { NextState = stage, NeedInit = true };
            game.Frames(1);
            Assert.Equal(0, game.StageData.TimeMain);
        }

        [Fact]
        public void EachStageBuildsItsBackgroundAndItsCameraScrolls()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                // Each tuple gives the stage name, the expected environment type, one piece type
                // that must be in the list, and the expected number of pieces; for example, St3
                // must hold 130 pieces, one of them a BackgroundTree.
                foreach (var stage in new[] {
                    Tuple.Create("St1", typeof(Environment01), typeof(BackgroundTouhouStage01B_3D), 6),
                    Tuple.Create("St2", typeof(Environment02), typeof(BackgroundTouhouStage02_3D), 1),
                    Tuple.Create("St3", typeof(Environment03), typeof(BackgroundTree), 130) })
                {
                    // St1 is already running after StartStage1. For the other stages the switch
                    // frame still leaves Envi null, so one more frame is needed before the
                    // background exists.
                    if (stage.Item1 != "St1")
                    {
                        SwitchTo(game, stage.Item1);
                        Assert.Null(game.StageData.Background3D.Envi);
                        game.Frames(1);
                    }
                    Background3D layer = game.StageData.Background3D;
                    Assert.IsType(stage.Item2, layer.Envi);
                    Assert.Equal(stage.Item4, layer.BackgroundList.Count);
                    Assert.Contains(layer.BackgroundList, x => x.GetType() == stage.Item3);
                    float y = CameraY(layer.Envi);
                    // The camera must climb more than 20 units in 30 frames, which is on average
                    // over two thirds of a unit per frame.
                    game.Frames(30);
                    Assert.True(CameraY(layer.Envi) > y + 20, stage.Item1 + " camera did not advance");
                }
            }
        }

        [Fact]
        public void WarpComesWithTheMidBossAndFadesAfterIt()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                game.Frames(1);
                Background3D layer = game.StageData.Background3D;
                // Before any boss shows up, the warp tint must leave white unchanged.
                int white = Color.White.ToArgb();
                Assert.Equal(white, layer.WarpTint(Color.White).ToArgb());
                game.StageData.MyPlane.Life = 5;
                game.StageData.TimeMain = 3060;
                game.Until(() => game.StageData.Boss != null, 20);
                Assert.True(layer.WarpEnabled);
                Assert.Equal(2, layer.WarpColorKey);
                game.Frames(60);
                Assert.NotEqual(white, layer.WarpTint(Color.White).ToArgb());
                // The boss's flames fade by MaxTransparent / LifeTime a frame, 6 over their 40.
                ParticleBossFire fire = game.StageData.Background.BackgroundList.OfType<ParticleBossFire>().Last();
                int alpha = fire.TransparentValue;
                game.Frames(10);
                Assert.Equal(alpha - 60, fire.TransparentValue);
                // The stage boss turns the warp off; the tint fades back within 60 frames.
                game.StageData.TimeMain = 6195;
                game.Until(() => game.StageData.Boss is Boss_Milk, 20);
                Assert.False(layer.WarpEnabled);
                // This is one frame more than the 60 the fade is allowed.
                game.Frames(61);
                Assert.Equal(white, layer.WarpTint(Color.White).ToArgb());
            }
        }

        [Fact]
        public void PiecesAndParticlesLeaveOnlyWhenTheirLifeTimeIsOver()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                StageDataPackage data = game.StageData;
                Background3D layer = data.Background3D;
                // Petals (LifeTime 120) sit far outside the field in world units: they must still live
                // out their time, then go, while the pieces (LifeTime 0) stay.
                game.Frames(200);
                // Six pieces is the stage 1 count checked in the first test; after 200 frames,
                // well past the petals' 120, the petals present must be a mix of old and fresh
                // ones within their lifetime.
                Assert.Equal(6, layer.BackgroundList.Count);
                Assert.Contains(layer.BackgroundParticleList, p => p.Time > 100);
                Assert.All(layer.BackgroundParticleList, p => Assert.True(p.Time <= p.LifeTime));
                Assert.InRange(layer.BackgroundParticleList.Count, 15, 21);
                BaseObject piece = layer.BackgroundList[0];
                // With its LifeTime set one frame past its current Time, the piece must survive
                // the next frame and be gone ten frames later.
                piece.LifeTime = piece.Time + 1;
                // The spark is placed far outside the field, so its removal below cannot come from
                // its position alone.
                Particle3D1 spark = new Particle3D1(data, "Effect-0", new PointF(-500, -500), 0, 0, 10);
                game.Frames(1);
                Assert.Contains(piece, layer.BackgroundList);
                Assert.Contains(spark, data.Particle3D.ParticleList);
                game.Frames(10);
                Assert.DoesNotContain(piece, layer.BackgroundList);
                Assert.DoesNotContain(spark, data.Particle3D.ParticleList);
                // The count falls from 6 to 5: only the expired piece has gone.
                Assert.Equal(5, layer.BackgroundList.Count);
            }
        }

        [Fact]
        public void Stage1CameraLoopsAndTakesThePetalsAlong()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                IEnvironment envi = game.StageData.Background3D.Envi;
                // The wrap comes after about 670 frames: the player is kept alive till then.
                game.Until(() => { game.StageData.MyPlane.Life = 5; return game.StageData.TimeMain > 100 && CameraY(envi) < 600; }, 800);
                float last = CameraY(envi);
                Assert.InRange(last, 500, 502);
                Assert.All(game.StageData.Background3D.BackgroundParticleList,
                    p => Assert.InRange(p.OriginalPosition.Y - last, -100, 520));
            }
        }

        [Fact]
        public void ANewStageClearsWhatTheLayerHeldBeforeBuildingItsBackground()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 0, 0);
                foreach (string stage in new[] { "St2", "St3" })
                {
                    SwitchTo(game, stage);
                    StageDataPackage data = game.StageData;
                    // Leftovers of an earlier background: pieces, a petal, a camera and a warp.
                    data.Background3D.Envi = new Environment01(data);
                    new BackgroundGroup01(data);
                    new BackgroundParticle3D1(data, "Effect-0", new PointF(0, 0), 0, 0, 1000);
                    data.Background3D.WarpEnabled = true;
                    game.Frames(1);
                    Assert.IsNotType<Environment01>(data.Background3D.Envi);
                    Assert.DoesNotContain(data.Background3D.BackgroundList,
                        x => x is BackgroundTouhouStage01B_3D || x is BackgroundTouhouStage01C_3D);
                    Assert.Empty(data.Background3D.BackgroundParticleList);
                    Assert.False(data.Background3D.WarpEnabled);
                }
                // Cleared, the layer has no camera and still runs and draws (as nothing).
                Background3D layer = game.StageData.Background3D;
                // Clear must leave no camera and no pieces, and the two frames that follow must
                // run without throwing.
                layer.Clear();
                Assert.Null(layer.Envi);
                Assert.Empty(layer.BackgroundList);
                game.Frames(2);
            }
        }
    }
}
