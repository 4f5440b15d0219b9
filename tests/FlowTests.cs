using System.Windows.Forms;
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
            game.Frames(5);
            game.Tap(Keys.Z);
            for (int i = 0; i < difficultyDowns; i++) game.Tap(Keys.Down);
            game.Tap(Keys.Z);
            for (int i = 0; i < planeDowns; i++) game.Tap(Keys.Down);
            game.Tap(Keys.Z);
            game.Until(() => game.Game.CurrentState is GameState_TouhouStage01, 60);
        }

        [Fact]
        public void ChosenDifficultyAndPlaneReachStage1()
        {
            using (GameDriver game = new GameDriver())
            {
                StartStage1(game, 2, 1);
                Assert.Equal(DifficultLevel.Hard, game.StageData.Difficulty);
                Assert.IsType<MyPlane_Aya>(game.StageData.MyPlane);
                game.Frames(10);
                Assert.Equal(10, game.StageData.TimeMain);
            }
        }
    }
}
