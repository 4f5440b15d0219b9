/*
 * Runs the stage 1 pre-boss dialogue, then hands over to the fight. Each Ctrl first updates both
 * portraits, the text box and the name plate. It then treats Time as a step index from 0 to 5, and
 * each step sets the speaker, the face image and the line of text. Step 5 starts the boss and ends
 * the story. Show draws the speaking portrait above the other one.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Pre-boss dialogue for stage 1 with the plane (not Aya). The last step starts the fight.
    /// </summary>
    class Story_TouhouStage01_01A : BaseStory
    {
        CharacterL_Touhou CharL;
        CharacterR_Touhou CharR;
        StoryBox SBox;
        CharacterName CharN;

        public Story_TouhouStage01_01A(StageDataPackage StageData) : base(StageData)
        {
            // TxtureObject2 is fixed here. Only TxtureObject, the face, is swapped at the steps
            // where the right side speaks.
            CharR = new CharacterR_Touhou(StageData, "face01an") { TxtureObject2 = TextureObjectDictionary["face01no"] };
            CharL = new CharacterL_Touhou(StageData, "Myplane") { TxtureObject2 = TextureObjectDictionary["Myplane"] };

            SBox = new StoryBox(StageData);

            CharN = new CharacterName(StageData, "ename_Milk")
            {
                Enabled = false
            };
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // The children run before the switch, so what a step sets reaches their Ctrl on the
            // next call, not this one.
            CharL.Ctrl();
            CharR.Ctrl();
            SBox.Ctrl();
            CharN.Ctrl();

            // Time values outside 0 to 5 match no case and change nothing. On even steps the right
            // side has the line.
            switch (Time)
            {
                case 0:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01no"];
                    CharN.Enabled = true;
                    SBox.Text = "咦，来的竟然是一架飞机？";
                    break;
                case 1:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["Myplane"];
                    SBox.Text = "......";
                    break;
                case 2:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01dp"];
                    SBox.Text = "连招呼都不打，真是没礼貌。";
                    break;
                case 3:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["Myplane"];
                    SBox.Text = "（引擎的轰鸣声）";
                    break;
                case 4:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01n2"];
                    SBox.Text = "好吧，那就用弹幕来回答我吧！";
                    break;
                case 5:
                    // The last step enables the boss, starts its music and the clock its cards
                    // read, frees the text box, clears Story and brings in the fire, the magic
                    // circle and the background warp.
                    Boss.Enabled = true;
                    // Above Normal, the two-argument ChangeBGM is called with false; otherwise
                    // five numbers are passed on as given, for the same file. In the line after
                    // the else, the as cast gives null if Boss is not a Boss_Milk, and the
                    // assignment then throws NullReferenceException.
                    if (Difficulty > DifficultLevel.Normal)
                        StageData.ChangeBGM(@".\BGM\悪戯に命を賭けて ～ Trick or Die.wav", false);
                    else
                        StageData.ChangeBGM(@".\BGM\悪戯に命を賭けて ～ Trick or Die.wav", 0, 0, 255, 1599000, 3216000);
                    (Boss as Boss_Milk).TimeStart = TimeMain;

                    // The title is built at the right edge, 30 pixels above the bottom. Its
                    // OriginalPosition is then moved to 100 pixels below the field.
                    BulletTitle BT = new BulletTitle(StageData, "悪戯に命を賭けて ～ Trick or Die", new Point(BoundRect.Width, BoundRect.Height - 30));
                    BT.OriginalPosition = new PointF(BoundRect.Width, BoundRect.Height + 100);
                    BT.Scale = 0.5f;

                    SBox.Dispose();
                    Story = null;

                    new EmitterBossFire(StageData, Boss.OriginalPosition, Color.DeepSkyBlue);
                    new MagicCircle(StageData, "MagicCircleSix") { Scale = 1.5f };
                    Background3D.WarpEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// The active portrait is drawn second, so it lies over the other one. The box and the name
        /// plate are drawn last and sit on top of both.
        /// </summary>
        public override void Show()
        {
            if (CharR.Active)
            {
                CharL.Show();
                CharR.Show();
            }
            else
            {
                CharR.Show();
                CharL.Show();
            }
            SBox.Show();
            CharN.Show();
        }
    }
}
