/*
 * The title state: it owns its own StageDataPackage, and Init puts up the main menu, the sliding
 * title picture and the title music. Each frame runs the objects and then the menus, and the
 * menus' StateSwitchData is what Game_Main reads to leave this state.
 */
using System.Drawing;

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
            // Each title instance starts from a new StageDataPackage, so nothing from an earlier
            // stage or title carries over.
            StageData = new StageDataPackage(GlobalData);
        }

        public void Init()
        {
            StageData.MenuGroupList.Add(new MenuGroup_Main(StageData));
            // The title picture is given two points, the first above the top of the field.
            new GameTitle(StageData, "GameTitle", new Point(StageData.BoundRect.Width / 2, -100), new Point(StageData.BoundRect.Width / 2, 120));
            GlobalData.BGM_Play(@".\BGM\花映冢 ～ after Higan Retour.wav");
        }

        public void Ctrl()
        {
            // Time goes up before the objects and menus run, so they see this frame's TimeMain.
            StageData.TimeMain++;
            StageData.CtrlAll();
            StageData.CtrlMenus();
        }

        public void Show()
        {
            StageData.ShowAll();
        }
    }
}
