using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Shown over the stage when the player has no lives left; leads back to the title.
    /// It has no background of its own: the stage stays visible below.
    /// </summary>
    class MenuGroup_GameOver : BaseMenuGroup
    {
        public MenuGroup_GameOver(StageDataPackage StageData)
            : base(StageData)
        {
            MenuSelectIndex = 0;
            MenuItemList = new List<BaseMenuItem>()
            {
                new BaseMenuItem(StageData, "Menu_Title"),
            };
            MenuItemList[0].Position = new PointF(BoundRect.Width / 2, BoundRect.Height + 50);
            MenuItemList[0].DestPoint = new PointF(BoundRect.Width / 2, 240);
            MenuItemList[MenuSelectIndex].Selected = true;
            MenuTilte = new BaseMenuItem(StageData, "MenuTitle_GameOver") { Position = new PointF(192, -100) };
        }

        public override void ChangeMenu()
        {
            StageData.StateSwitchData = new StateSwitchDataPackage() { NextState = "Title", NeedInit = true };
        }
    }
}
