namespace Shooting
{
    /// <summary>
    /// The title: the main menu and the menus it opens.
    /// </summary>
    public class GameState_Title : IGameState
    {
        public GlobalDataPackage GlobalData { get; private set; }
        public StageDataPackage StageData { get; private set; }

        public GameState_Title(GlobalDataPackage GlobalData)
        {
            this.GlobalData = GlobalData;
            StageData = new StageDataPackage(GlobalData);
        }

        public void Init()
        {
            StageData = new StageDataPackage(GlobalData);
            StageData.MenuGroupList.Add(new MenuGroup_Main(StageData));
            GlobalData.BGM_Play(@".\BGM\花映冢 ～ after Higan Retour.wav");
        }

        public void Ctrl()
        {
            StageData.TimeMain++;
            foreach (BaseMenuGroup group in StageData.MenuGroupList.ToArray())
            {
                group.Ctrl();
            }
        }

        public void Show()
        {
            foreach (BaseMenuGroup group in StageData.MenuGroupList)
            {
                group.Show();
            }
        }
    }
}
