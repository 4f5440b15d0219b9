/*
 * Checks that a new game opens on the title state, that thirty frames set the main clock to
 * thirty, and that one menu group exists.
 */
using Xunit;

namespace Shooting.Tests
{
    public class StartTests
    {
        [Fact]
        public void GameStartsOnTheTitleMenuAndRunsFrames()
        {
            using (GameDriver game = new GameDriver())
            {
                Assert.IsType<GameState_Title>(game.Game.CurrentState);
                game.Frames(30);
                Assert.Equal(30, game.StageData.TimeMain);
                Assert.Single(game.StageData.MenuGroupList);
            }
        }
    }
}
