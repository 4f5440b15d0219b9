/*
 * Entry point that allows one running copy through a named mutex, builds the game, and, if
 * initialisation succeeded, runs the game loop by calling MainProcess from the form's message
 * pump.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using SlimDX.Windows;

namespace Shooting
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            //设置同名词程序运行时，后运行的程序自动退出
            bool createdNew;
            // A second copy finds the named mutex already present and shows the warning.
            Mutex run = new System.Threading.Mutex(false, "AA", out createdNew);
            if (createdNew)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Game_Main MainGame = new Game_Main();
                if (MainGame.initSuccess)
                {
                    MessagePump.Run(MainGame.Form_Main, MainGame.MainProcess);
                }
            }
            else
            {
                MessageBox.Show("东方百花宴已启动，\r\n程序不允许双开。", "程序已启动");
            }
            // Keeps the mutex object reachable until Main ends, so the name stays taken for the
            // whole run.
            GC.KeepAlive(run);
        }
    }
}
