/*
 * Builds the title's three menu items and decides what follows when one is confirmed: a difficulty
 * menu that then opens the plane menu, the music room, or a request to exit. New menus are
 * appended to StageData.MenuGroupList, and this group is not removed.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// The title's main menu: Start, Music Room, Exit.
    /// </summary>
    class MenuGroup_Main : BaseMenuGroup
    {
        public MenuGroup_Main(StageDataPackage StageData)
            : base(StageData)
        {
            MenuSelectIndex = 0;
            MenuItemList = new List<BaseMenuItem>()
            {
                new BaseMenuItem(StageData, "Menu_Start"),
                new BaseMenuItem(StageData, "Menu_MusicRoom"),
                new BaseMenuItem(StageData, "Menu_Exit"),
            };
            // Items rise from below the field into a column 48 apart, from y 240.
            int y = 240;
            foreach (BaseMenuItem item in MenuItemList)
            {
                // Every item starts 50 px below the field's bottom edge and moves up to its
                // DestPoint. Start ends at y 240, Music Room at 288 and Exit at 336.
                item.Position = new PointF(BoundRect.Width / 2, BoundRect.Height + 50);
                item.DestPoint = new PointF(BoundRect.Width / 2, y);
                y += 48;
            }
            // Index 0 starts highlighted, so Start is the default choice.
            MenuItemList[MenuSelectIndex].Selected = true;
            MenuTilte = new BaseMenuItem(StageData, "MenuTitle_Main") { Position = new PointF(192, -100) };

            TransparentValue = 0;
            MaxTransparent = 210;
            TransparentVelocity = 5;
            TxtureObject = TextureObjectDictionary["MenuBackground"];
            OriginalPosition = new PointF(BoundRect.Width / 2, BoundRect.Height / 2);
            AngleDegree = 90;
        }

        public override void ChangeMenu()
        {
            // The index follows the item order built above: 0 is Start, 1 is Music Room and 2 is
            // Exit.
            switch (MenuSelectIndex)
            {
                case 0:
                    // The difficulty first; once it is chosen, the plane.
                    StageData.MenuGroupList.Add(new MenuGroup_WeaponSelect(StageData, false)
                    {
                        NextMenu = index =>
                        {
                            // The callback receives the index chosen in the weapon-select menu and
                            // casts it straight to DifficultLevel. The order of that menu's items
                            // must therefore match the enum's values. The plane menu opens only
                            // after this point.
                            StageData.GlobalData.Difficulty = (DifficultLevel)index;
                            StageData.MenuGroupList.Add(new MenuGroup_CharacterSelect(StageData));
                        }
                    });
                    break;
                case 1:
                    StageData.MenuGroupList.Add(new MenuGroup_MusicRoom(StageData));
                    break;
                case 2:
                    // Game_Main closes the window.
                    StageData.StateSwitchData = new StateSwitchDataPackage() { NextState = "Exit" };
                    break;
            }
        }
    }
}
