/*
 * Game-over version of the pause menu state, whose Init adds a game-over menu group at (36,16) to
 * the stage's menu list.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using SlimDX.DirectInput;
using SlimDX.Windows;


namespace Shooting {
	class GameState_GameOverMenu : GameState_PauseMenu{
		public GameState_GameOverMenu(GlobalDataPackage GlobalData)
			:base (GlobalData) {
		}

		public override void Init() {
			StageData.MenuGroupList.Add(new MenuGroup_GameOver(StageData){
				OriginalPosition = new PointF(36,16)
			});
			
			KClass.Hex2Key(0);
		}
	}
}
