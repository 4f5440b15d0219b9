/*
 * Runs the music room menu: seven track entries slide into place. Pressing Z on an entry shows its
 * description in a StoryBox and switches the background music. X or Escape starts the menu's fade
 * and slide out. The description box is advanced inside ProcessKeys and drawn after the base menu
 * in Show.
 */
using System.Collections.Generic;
namespace Shooting
{
    class MenuGroup_MusicRoom : BaseMenuGroup
    {
        private StoryBox DescriptionBox;
        public MenuGroup_MusicRoom(StageDataPackage StageData)
            : base(StageData)
        {
            MenuSelectIndex = 0;
            // Each entry's name also serves as the key in the ProcessKeys switch, so a title
            // changed here must be changed identically there, or it falls through to the default
            // case.
            MenuItemList = new List<BaseMenuItem>() {
                new BaseMenuItem(StageData,"花映冢 ～ after Higan Retour"),
                new BaseMenuItem(StageData,"春色小路 ～ ｔhe Colorful Alley"),
                new BaseMenuItem(StageData,"悪戯に命を賭けて ～ Trick or Die"),
                new BaseMenuItem(StageData,"嘆きのWhiteFlower"),
                new BaseMenuItem(StageData,"どぶウサギ - Sleeping Terror"),
                new BaseMenuItem(StageData,"彼岸帰航 ～ Titanic of Stygian"),
                new BaseMenuItem(StageData,"火龍狂演-Karyuu Kyouen-")


            };
            int x = 100;
            int destY = 80;
            // Every entry starts at y 90 and settles 30 units below the previous one from y 80, so
            // the seventh ends at y 260.
            foreach (BaseMenuItem item in MenuItemList)
            {
                item.Position = new System.Drawing.PointF(x, 90);
                item.DestPoint = new System.Drawing.PointF(x, destY);
                destY += 30;
            }
            MenuItemList[MenuSelectIndex].Selected = true;

            // The title starts 100 units above the top edge.
            MenuTilte = new BaseMenuItem(StageData, "MenuTitle_MusicRoom") { Position = new System.Drawing.PointF(192, -100) };
            // TransparentValue starts at 0 with a positive velocity and a ceiling of 210; the exit
            // path later turns the velocity to -15.
            TransparentValue = 0;
            MaxTransparent = 210;
            TransparentVelocity = 5;
            TxtureObject = TextureObjectDictionary["MenuBackground"];
            OriginalPosition = new System.Drawing.PointF(BoundRect.Width / 2, BoundRect.Height / 2);
            AngleDegree = 90;
            ColorValue = System.Drawing.Color.SlateBlue;
            DescriptionBox = new StoryBox(StageData);

        }
        public override void ProcessKeys()
        {
            base.ProcessKeys();
            // The box is advanced on every call, whether or not a key is pressed.
            DescriptionBox.Ctrl();
            if (KClass.Key_Z && LastZ == 0)
            {
                switch(MenuItemList[MenuSelectIndex].Name)
                {
                    case "花映冢 ～ after Higan Retour":
                        DescriptionBox.Text = "                花映冢的主题曲";
                        DescriptionBox.Text += '\n'+"                出自「东方文花贴」附属CD";
                        // Each case first sets the text, with lines joined by '\n', and then
                        // passes ChangeBGM a path built from the same title plus .wav under the
                        // relative BGM folder.
                        StageData.ChangeBGM(@".\BGM\花映冢 ～ after Higan Retour.wav", true);
                        break;
                    case "春色小路 ～ ｔhe Colorful Alley":
                        DescriptionBox.Text = "                出自「深弹奏结界 散華嬉遊曲」";
                        DescriptionBox.Text += '\n'+"                尽管原曲春之小径是灵梦的主题曲，这里仅为表现";
                        DescriptionBox.Text += '\n'+"                春天的气息而使用，搭配春色小径的背景，感觉还";
                        DescriptionBox.Text += '\n'+"                可以吧...";

                        StageData.ChangeBGM(@".\BGM\春色小路 ～ ｔhe Colorful Alley.wav", true);
                        break;
                    case "悪戯に命を賭けて ～ Trick or Die":
                        DescriptionBox.Text = "                出自「氷弾奏結界 妖精戦奏曲」";
                        DescriptionBox.Text += '\n'+"                原曲赌上性命的恶作剧，出自妖精大战争。";
                        StageData.ChangeBGM(@".\BGM\悪戯に命を賭けて ～ Trick or Die.wav", true);

                        break;
                    case "嘆きのWhiteFlower":
                        DescriptionBox.Text = "                出自「炼狱庭园」音乐素材屋";
                        StageData.ChangeBGM(@".\BGM\嘆きのWhiteFlower.wav", true);

                        break;
                    case "どぶウサギ - Sleeping Terror":
                        DescriptionBox.Text = "                出自「绝弹奏结界 兔角宴舞曲」";
                        DescriptionBox.Text += '\n'+"                原曲是th04东方幻想乡第5面boss幽香的主题曲。";
                        DescriptionBox.Text += '\n'+"                由于此曲压迫感强烈，在游戏中仅是第二面的boss曲,";
                        DescriptionBox.Text += '\n'+"                因此略去了沉重的前奏。";

                        StageData.ChangeBGM(@".\BGM\どぶウサギ - Sleeping Terror.wav", true);

                        break;
                    case "彼岸帰航 ～ Titanic of Stygian":
                        DescriptionBox.Text = "                出自「深弹奏结界 散華嬉遊曲」";
                        DescriptionBox.Text += '\n'+"                原曲是花映冢中小町的主题曲。";

                        StageData.ChangeBGM(@".\BGM\彼岸帰航 ～ Titanic of Stygian.wav", true);

                        break;
                    case "火龍狂演-Karyuu Kyouen-":
                        DescriptionBox.Text = "                出自「炼狱庭园」音乐素材屋";
                        StageData.ChangeBGM(@".\BGM\火龍狂演-Karyuu Kyouen-.wav", true);

                        break;


                    // A name without a case does not play music; it requests a state switch with
                    // NeedInit set, passing the current StageData.
                    default:
                        StageData.StateSwitchData = new StateSwitchDataPackage() { NextState = "此功能尚未开通", NeedInit = true, SDPswitch = StageData };
                        break;

                }

            }
            if ((KClass.Key_X || KClass.Key_ESC) && LastX == 0)
            {
                // Sets removal for 20 ticks ahead on TimeMain, reverses the fade at 15 per step,
                // and sends every entry to (100, 60) flagged for removal.
                OnRemoveMenu = TimeMain + 20;
                TransparentVelocity = -15;
                foreach (BaseMenuItem item in MenuItemList)
                {
                    item.DestPoint = new System.Drawing.PointF(100, 60);
                    item.OnRemove = true;
                }
                StageData.SoundPlay("se_cancel00.wav");
            }

        }
        public override void Show()
        {
            base.Show();
            // The box is drawn after the base menu so the description appears over it.
            DescriptionBox.Show();
        }
    }
}
