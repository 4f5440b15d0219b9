/*
 * Sets up the window, the Direct3D device, the sound, the keyboard and the shared
 * GlobalDataPackage with its texture table, then starts on the title state. MainProcess paces
 * calls to about 60 frames a second. RunFrame reads the keys, runs the current state, draws it and
 * then calls SwitchState, which acts on any StateSwitchData the state's StageData holds.
 * PausedStage keeps the stage object under a pause or game-over menu, so that a resume can carry
 * on with the same object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SlimDX.Direct3D9;
using SlimDX.DirectInput;
using SlimDX.DirectSound;
using SlimDX.Windows;

namespace Shooting
{
    /// <summary>
    /// ゲーム本体：窓、デバイス、スプライト、キーボード、音、テクスチャを用意し、状態を毎フレーム進める。
    /// </summary>
    public class Game_Main
    {
        #region 属性组
        /// <summary>
        /// Stays false if any step in the constructor threw; the exception is then written by
        /// ErrorLog.
        /// </summary>
        public bool initSuccess = false;
        public RenderForm Form_Main { get; private set; }
        public GlobalDataPackage GlobalData { get; private set; }
        public IGameState CurrentState { get; private set; }
        #endregion

        #region 字段组
        /// <summary>
        /// About 16.67 ms a frame.
        /// </summary>
        private const double FrameMilliseconds = 1000.0 / 60;
        private Keyboard KeyboardMain;
        private readonly Stopwatch FrameWatch = Stopwatch.StartNew();
        /// <summary>
        /// FrameWatch time in ms at which the next frame is due.
        /// </summary>
        private double NextFrame = 0;
        /// <summary>
        /// The stage under the pause or game-over menu, which a resume returns to.
        /// </summary>
        private BaseStage PausedStage;
        #endregion

        public Game_Main()
        {
            try
            {
                Form_Main = new RenderForm("Shooting");
                Form_Main.ClientSize = new Size(640, 480);

                PresentParameters pp = new PresentParameters();
                pp.BackBufferWidth = 640;
                pp.BackBufferHeight = 480;
                pp.Windowed = true;
                pp.SwapEffect = SwapEffect.Discard;
                Device device = new Device(new Direct3D(), 0, DeviceType.Hardware, Form_Main.Handle,
                    CreateFlags.HardwareVertexProcessing, pp);

                DirectSound sound = new DirectSound();
                sound.SetCooperativeLevel(Form_Main.Handle, SlimDX.DirectSound.CooperativeLevel.Priority);

                KeyboardMain = new Keyboard(new DirectInput());
                // With the Foreground level the keyboard is read only while the window is active.
                KeyboardMain.SetCooperativeLevel(Form_Main, SlimDX.DirectInput.CooperativeLevel.Nonexclusive | SlimDX.DirectInput.CooperativeLevel.Foreground);
                KeyboardMain.Acquire();

                GlobalData = new GlobalDataPackage();
                GlobalData.DeviceMain = device;
                GlobalData.SpriteMain = new SpriteWrapper(device);
                GlobalData.SoundMain = sound;
                // Loaded after the device is made, as Texture.FromFile needs it; a bad or missing
                // index throws and ends in the catch below.
                GlobalData.TextureObjectDictionary = LoadTextures(device, "Textures.txt");

                // Init runs here because SwitchState calls it only when a switch asks for it.
                CurrentState = new GameState_Title(GlobalData);
                CurrentState.Init();
                initSuccess = true;
            }
            catch (Exception e)
            {
                ErrorLog.SaveErrorLog(e.Message, e.ToString());
                initSuccess = false;
            }
        }

        /// <summary>
        /// Reads the texture index: a line a texture, "name<TAB>image file<TAB>x,y,width,height".
        /// </summary>
        private static Dictionary<string, TextureObject> LoadTextures(Device device, string indexFile)
        {
            Dictionary<string, TextureObject> textures = new Dictionary<string, TextureObject>();
            Dictionary<string, Texture> files = new Dictionary<string, Texture>();
            foreach (string line in File.ReadAllLines(indexFile, Encoding.UTF8))
            {
                // Blank lines are skipped, but any other line with fewer than three tab fields, a
                // bad number or a repeated name throws.
                if (line.Length == 0)
                {
                    continue;
                }
                string[] part = line.Split('\t');
                Texture tex;
                // Several names can point into one image file; the file is loaded once and its
                // Texture shared.
                if (!files.TryGetValue(part[1], out tex))
                {
                    tex = Texture.FromFile(device, part[1]);
                    files.Add(part[1], tex);
                }
                string[] r = part[2].Split(',');
                // The size of the whole image at mip level 0, kept beside the rectangle cut from
                // it.
                SurfaceDescription desc = tex.GetLevelDescription(0);
                textures.Add(part[0], new TextureObject
                {
                    TXTure = tex,
                    PosRect = new Rectangle(int.Parse(r[0]), int.Parse(r[1]), int.Parse(r[2]), int.Parse(r[3])),
                    SrcWidth = desc.Width,
                    SrcHeight = desc.Height
                });
            }
            return textures;
        }

        /// <summary>
        /// Called by the message loop: runs one frame about 60 times a second.
        /// </summary>
        public void MainProcess()
        {
            if (FrameWatch.Elapsed.TotalMilliseconds < NextFrame)
            {
                // Too early: a short sleep keeps the loop from spinning at full CPU.
                Thread.Sleep(1);
                return;
            }
            // Normally the due time moves on by one frame. If the game has fallen behind, say 100
            // ms late, Max gives elapsed time minus one frame, so just one extra frame runs at
            // once instead of a run of catch-up frames.
            NextFrame = Math.Max(NextFrame + FrameMilliseconds, FrameWatch.Elapsed.TotalMilliseconds - FrameMilliseconds);
            RunFrame();
        }

        /// <summary>
        /// One frame: input, the state's frame, drawing, then any state switch.
        /// </summary>
        public void RunFrame()
        {
            try
            {
                // The keys are read before Ctrl, so the state sees this frame's input.
                KClass.Refresh(KeyboardMain.GetCurrentState());
                CurrentState.Ctrl();
                GlobalData.BGM_Ctrl();

                Device device = GlobalData.DeviceMain;
                device.Clear(ClearFlags.Target, Color.Black, 1.0f, 0);
                device.BeginScene();
                // All of the state's drawing goes through the shared sprite between Begin and End,
                // inside the scene.
                GlobalData.SpriteMain.Sprite.Begin(SpriteFlags.AlphaBlend);
                CurrentState.Show();
                GlobalData.SpriteMain.Sprite.End();
                device.EndScene();
                device.Present();

                // The switch comes after Present, so the old state's last frame is both run and
                // shown.
                SwitchState();
            }
            catch (Exception e)
            {
                ErrorLog.SaveErrorLog(e.Message, e.ToString());
                // Logged, then thrown again, so the error still reaches the caller.
                throw;
            }
        }

        private void SwitchState()
        {
            StateSwitchDataPackage s = CurrentState.StageData.StateSwitchData;
            if (s == null)
            {
                return;
            }
            // Cleared at once on the requesting state's StageData, so the request is not acted on
            // again if that StageData is used again.
            CurrentState.StageData.StateSwitchData = null;

            IGameState next;
            switch (s.NextState)
            {
                case "Exit":
                    Form_Main.Close();
                    // Returns without changing CurrentState.
                    return;
                case "Pause":
                case "GameOver":
                    // Null when the current state is not a BaseStage.
                    PausedStage = CurrentState as BaseStage;
                    // GameState_GameOverMenu has to convert to GameState_PauseMenu for this to
                    // compile, so both share its Init and Ctrl.
                    GameState_PauseMenu menu = s.NextState == "Pause" ? new GameState_PauseMenu(GlobalData) : new GameState_GameOverMenu(GlobalData);
                    // The menu's Init reads StageData, so it must be set here, before Init runs
                    // below.
                    menu.StageData = s.SDPswitch;
                    next = menu;
                    break;
                case "St1":
                case "St2":
                case "St3":
                    // A resume (NeedInit false) to the stage under the menu returns the same
                    // object, skipping Init, so the stage carries on where it stopped.
                    if (!s.NeedInit && PausedStage != null && PausedStage.StageName == s.NextState)
                    {
                        next = PausedStage;
                        break;
                    }
                    BaseStage last = CurrentState as BaseStage;
                    // Keeps the player's plane from the stage being left; it is null when coming
                    // from a state that is not a stage, such as the title.
                    GlobalData.LastPlane = last == null ? null : last.MyPlane;
                    if (s.NextState == "St1") next = new GameState_TouhouStage01(GlobalData);
                    else if (s.NextState == "St2") next = new GameState_TouhouStage02(GlobalData);
                    else next = new GameState_TouhouStage03(GlobalData);
                    break;
                default:
                    // Any other name, known or not, goes to a new title.
                    next = new GameState_Title(GlobalData);
                    break;
            }
            if (!(next is GameState_PauseMenu))
            {
                // Any switch except to a menu drops the kept stage, so a later resume cannot go
                // back to it.
                PausedStage = null;
            }
            CurrentState = next;
            if (s.NeedInit)
            {
                // Without NeedInit the new state runs with no Init at all.
                CurrentState.Init();
            }
        }
    }
}
