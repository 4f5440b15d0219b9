using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Shooting.Tests
{
    /// <summary>
    /// Starts the game as Program does and plays it with keys sent to its window.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        public Game_Main Game { get; private set; }

        public GameDriver()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Game = new Game_Main();
            Assert.True(Game.initSuccess);
        }

        public StageDataPackage StageData
        {
            get { return Game.CurrentState.StageData; }
        }

        public void Press(Keys key)
        {
            Send("OnKeyDown", key);
        }

        public void Release(Keys key)
        {
            Send("OnKeyUp", key);
        }

        private void Send(string method, Keys key)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Game.Form_Main, new object[] { new KeyEventArgs(key) });
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Game.RunFrame();
            }
        }

        /// <summary>
        /// Presses a key for two frames, then lets it go for 25, so a menu's change can play out.
        /// </summary>
        public void Tap(Keys key)
        {
            Press(key);
            Frames(2);
            Release(key);
            Frames(25);
        }

        /// <summary>
        /// Runs frames until the condition holds; fails after limit frames.
        /// </summary>
        public void Until(Func<bool> condition, int limit)
        {
            for (int i = 0; i < limit && !condition(); i++)
            {
                Game.RunFrame();
            }
            Assert.True(condition(), "not reached within " + limit + " frames");
        }

        public void Dispose()
        {
            Game.Form_Main.Dispose();
        }
    }
}
