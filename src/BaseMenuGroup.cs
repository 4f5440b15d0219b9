using System;
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// A menu: a title, a column of items and a dimmed background. Groups stack in
    /// StageData.MenuGroupList and only the top one takes keys.
    /// </summary>
    public class BaseMenuGroup : BaseObject
    {
        public int MenuSelectIndex { get; set; }
        public List<BaseMenuItem> MenuItemList { get; set; }
        public BaseMenuItem MenuTilte { get; set; }
        /// <summary>
        /// 1 while the key was held on the previous frame. Both start at 1, so a key still held
        /// from the menu before must be released first.
        /// </summary>
        public int LastZ { get; set; }
        public int LastX { get; set; }
        /// <summary>
        /// TimeMain at which ChangeMenu runs.
        /// </summary>
        public int OnChangeMenu { get; set; }
        /// <summary>
        /// TimeMain at which the group leaves MenuGroupList.
        /// </summary>
        public int OnRemoveMenu { get; set; }
        /// <summary>
        /// Opens the next menu with the chosen index, for a group that does not override ChangeMenu.
        /// </summary>
        public Action<int> NextMenu { get; set; }

        private bool LastUp = true;
        private bool LastDown = true;

        public BaseMenuGroup(StageDataPackage StageData)
        {
            this.StageData = StageData;
            LastZ = 1;
            LastX = 1;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // The title, drawn white, drops in from above and goes back up while the group is being removed.
            MenuTilte.Selected = true;
            MenuTilte.DestPoint = new PointF(MenuTilte.Position.X, OnRemoveMenu > TimeMain ? -100 : 30);
            MenuTilte.Ctrl();
            foreach (BaseMenuItem item in MenuItemList)
            {
                item.Ctrl();
            }
            // Keys wait while a change or a removal is pending.
            List<BaseMenuGroup> groups = StageData.MenuGroupList;
            if (groups[groups.Count - 1] == this && OnChangeMenu < TimeMain && OnRemoveMenu < TimeMain)
            {
                ProcessKeys();
            }
            // Updated after ProcessKeys, so the subclasses' "&& LastZ == 0" tests see the previous frame.
            LastZ = KClass.Key_Z ? 1 : 0;
            LastX = KClass.Key_X || KClass.Key_ESC ? 1 : 0;
            LastUp = KClass.Key_Up;
            LastDown = KClass.Key_Down;

            if (TimeMain == OnChangeMenu)
            {
                ChangeMenu();
            }
            if (TimeMain == OnRemoveMenu)
            {
                groups.Remove(this);
            }
        }

        /// <summary>
        /// Up and Down move the highlight once per press, wrapping at both ends; a fresh Z calls ProcessZ.
        /// </summary>
        public virtual void ProcessKeys()
        {
            bool up = KClass.Key_Up && !LastUp;
            if (up || (KClass.Key_Down && !LastDown))
            {
                MenuItemList[MenuSelectIndex].Selected = false;
                MenuSelectIndex = (MenuSelectIndex + (up ? MenuItemList.Count - 1 : 1)) % MenuItemList.Count;
                MenuItemList[MenuSelectIndex].Select();
            }
            if (KClass.Key_Z && LastZ == 0)
            {
                ProcessZ();
            }
        }

        /// <summary>
        /// Clicks the highlighted item; the next menu opens 20 frames later, once the click has played out.
        /// </summary>
        public virtual void ProcessZ()
        {
            MenuItemList[MenuSelectIndex].Click();
            OnChangeMenu = TimeMain + 20;
            StageData.SoundPlay("se_ok00.wav");
        }

        /// <summary>
        /// Runs at TimeMain == OnChangeMenu: opens the next menu or switches the state.
        /// </summary>
        public virtual void ChangeMenu()
        {
            if (NextMenu != null)
            {
                NextMenu(MenuSelectIndex);
            }
        }

        public override void Show()
        {
            base.Show();
            MenuTilte.Show();
            foreach (BaseMenuItem item in MenuItemList)
            {
                item.Show();
            }
        }
    }
}
