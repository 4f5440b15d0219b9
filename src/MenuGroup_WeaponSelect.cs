/*
 * A menu of four difficulty entries. It lays them out in a staircase, with each item sliding from
 * a start position to a destination, and it handles confirm and cancel keys. Z clicks the
 * highlighted entry and schedules a menu change 20 ticks later. X or Esc schedules removal, fades
 * the group at -15 per tick and sends every item to the origin.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    class MenuGroup_WeaponSelect:BaseMenuGroup
    {
        public MenuGroup_WeaponSelect(StageDataPackage StageData,bool StageSelect):base(StageData)
        {
            MenuSelectIndex = 0;
            MenuItemList = new List<BaseMenuItem>()
            {
                new BaseMenuItem(StageData,"Menu_Easy"),
                new BaseMenuItem(StageData,"Menu_Normal"),
                new BaseMenuItem(StageData,"Menu_Hard"),
                new BaseMenuItem(StageData,"Menu_Lunatic"),
            };
            // A trace of the loop: y stays 48, so every item starts on that row. The items start
            // at x = 200, 40, -160 and -400 and move to (400,48), (340,144), (240,240) and
            // (100,336).
            int x, y0, y;
            int dx, ddx, dy;
            x = 400;
            y0 = y = 48;
            dy = 96;

            dx = -200;
            ddx = 40;
            int counter = 0;
            foreach (var v in MenuItemList)
            {
                v.Position = new PointF(x + dx, y);
                v.DestPoint = new PointF(x, y0);
                y0 += dy;
                x = x - 60 - counter * ddx;
                dx = dx - 100;
                counter++;
            }
            // Marks entry 0 as the initial highlight, matching MenuSelectIndex.
            MenuItemList[MenuSelectIndex].Selected = true;
            MenuTilte = new BaseMenuItem(StageData, "MenuTitle_WeaponSelect") { Position = new PointF(192, -100) };

            TransparentValue = 0;
            MaxTransparent = 210;
            TransparentVelocity = 5;
            TxtureObject = TextureObjectDictionary["MenuBackground"];
            OriginalPosition = new PointF(BoundRect.Width / 2, BoundRect.Height / 2);
            AngleDegree = 90;
        }
        public override void ProcessKeys()
        {
            base.ProcessKeys();
            // The LastZ == 0 check makes a held key trigger only on the tick it is first seen.
            // LastX plays the same role for cancel.
            if (KClass.Key_Z && LastZ == 0)
            {
                MenuItemList[MenuSelectIndex].Click();
                OnChangeMenu = TimeMain + 20;
                StageData.SoundPlay("se_ok00.wav");
            }
            if ((KClass.Key_X || KClass.Key_ESC) && LastX == 0)
            {
                OnRemoveMenu = TimeMain + 20;
                TransparentVelocity = -15;
                foreach (var v in MenuItemList)
                {
                    v.DestPoint = new PointF(0, 0);
                    v.OnRemove = true;
                }
                StageData.SoundPlay("se_cancel00.wav");
            }
        }
        /// <summary>
        /// This empty override replaces the base's Z handling, because Z is dealt with in
        /// ProcessKeys.
        /// </summary>
        public override void ProcessZ()
        { }
    }
}
