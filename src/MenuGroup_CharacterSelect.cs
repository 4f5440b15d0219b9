using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// The plane choice after the difficulty; the chosen plane starts stage 1.
    /// </summary>
    class MenuGroup_CharacterSelect : BaseMenuGroup
    {
        public MenuGroup_CharacterSelect(StageDataPackage StageData)
            : base(StageData)
        {
            MenuSelectIndex = 0;
            // The names are also the plane names that BaseStage reads from GlobalData.PlaneName.
            // Only the highlighted plane shows, in the middle; the other waits to the right.
            PointF shown = new PointF(BoundRect.Width / 2, BoundRect.Height / 2);
            PointF hidden = new PointF(BoundRect.Width / 2 + 120, BoundRect.Height / 2);
            MenuItemList = new List<BaseMenuItem>()
            {
                new CharacterMenuItem(StageData, "MyPlane") { DestPoint1 = shown, DestPoint2 = hidden },
                new CharacterMenuItem(StageData, "MyPlane_Aya") { DestPoint1 = shown, DestPoint2 = hidden },
            };
            MenuItemList[MenuSelectIndex].Selected = true;
            MenuTilte = new BaseMenuItem(StageData, "MenuTitle_Character") { Position = new PointF(192, -100) };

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
            if ((KClass.Key_X || KClass.Key_ESC) && LastX == 0)
            {
                // Back to the difficulty menu, which is still open below.
                OnRemoveMenu = TimeMain + 20;
                TransparentVelocity = -15;
                foreach (BaseMenuItem item in MenuItemList)
                {
                    item.OnRemove = true;
                }
                StageData.SoundPlay("se_cancel00.wav");
            }
        }

        public override void ChangeMenu()
        {
            StageData.GlobalData.PlaneName = MenuItemList[MenuSelectIndex].Name;
            StageData.StateSwitchData = new StateSwitchDataPackage() { NextState = "St1", NeedInit = true };
        }
    }
}
