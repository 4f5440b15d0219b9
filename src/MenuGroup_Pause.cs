using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// The pause menu: back to the stage, or to the title.
    /// </summary>
    class MenuGroup_Pause : BaseMenuGroup
    {
        public MenuGroup_Pause(StageDataPackage StageData)
            : base(StageData)
        {
            MenuSelectIndex = 0;
            MenuItemList = new List<BaseMenuItem>()
            {
                new BaseMenuItem(StageData, "Menu_Resume"),
                new BaseMenuItem(StageData, "Menu_Title"),
            };
            // Items slide in from the left into a column 48 apart, from y 200.
            int y = 200;
            foreach (BaseMenuItem item in MenuItemList)
            {
                item.Position = new PointF(-100, y);
                item.DestPoint = new PointF(BoundRect.Width / 2, y);
                y += 48;
            }
            MenuItemList[MenuSelectIndex].Selected = true;
            MenuTilte = new BaseMenuItem(StageData, "MenuTitle_Pause") { Position = new PointF(192, -100) };

            // A lighter dimming than the title's menus, so the stage shows through.
            TransparentValue = 0;
            MaxTransparent = 150;
            TransparentVelocity = 10;
            TxtureObject = TextureObjectDictionary["MenuBackground"];
            OriginalPosition = new PointF(BoundRect.Width / 2, BoundRect.Height / 2);
            AngleDegree = 90;
            ColorValue = Color.Black;
        }

        public override void ProcessKeys()
        {
            base.ProcessKeys();
            if ((KClass.Key_X || KClass.Key_ESC) && LastX == 0)
            {
                // Backing out resumes the stage, as Resume does.
                MenuItemList[MenuSelectIndex].Selected = false;
                MenuSelectIndex = 0;
                MenuItemList[MenuSelectIndex].Select();
                OnChangeMenu = TimeMain + 20;
                StageData.SoundPlay("se_cancel00.wav");
            }
        }

        public override void ChangeMenu()
        {
            if (MenuSelectIndex == 0)
            {
                // The paused stage object goes on where it stopped.
                StageData.StateSwitchData = new StateSwitchDataPackage() { NextState = StageData.StageName, NeedInit = false, SDPswitch = StageData };
            }
            else
            {
                StageData.StateSwitchData = new StateSwitchDataPackage() { NextState = "Title", NeedInit = true };
            }
        }
    }
}
