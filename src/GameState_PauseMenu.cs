namespace Shooting
{
    /// <summary>
    /// The menu over a paused stage. Game_Main sets StageData to the stage's before Init.
    /// </summary>
    public class GameState_PauseMenu : IGameState
    {
        public GlobalDataPackage GlobalData { get; private set; }
        public StageDataPackage StageData { get; set; }

        /// <summary>
        /// The stage's TimeMain when the menu opened.
        /// </summary>
        private int ResumeTime;

        public GameState_PauseMenu(GlobalDataPackage GlobalData)
        {
            this.GlobalData = GlobalData;
        }

        public virtual void Init()
        {
            ResumeTime = StageData.TimeMain;
            StageData.MenuGroupList.Add(new MenuGroup_Pause(StageData));
        }

        /// <summary>
        /// The menus run on the stage's TimeMain, which is put back when the menu switches the
        /// state, so the stage's script does not skip ahead.
        /// </summary>
        public void Ctrl()
        {
            StageData.TimeMain++;
            StageData.CtrlMenus();
            if (StageData.StateSwitchData != null)
            {
                StageData.TimeMain = ResumeTime;
                StageData.MenuGroupList.Clear();
            }
        }

        /// <summary>
        /// The frozen stage, with the menus drawn last.
        /// </summary>
        public void Show()
        {
            StageData.ShowAll();
        }
    }
}
