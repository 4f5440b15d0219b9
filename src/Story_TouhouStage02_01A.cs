/*
 * Runs the stage 2 pre-boss dialogue and then starts the fight. Every Ctrl updates the two
 * portraits, the text box and the name plate before reading Time as a step number from 0 to 5.
 * Each step picks the speaker, the face and the line, and step 5 sets up the battle and clears
 * Story. Show draws whichever portrait is silent first.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Pre-boss dialogue for stage 2 with the plane (not Aya). The last step starts the fight.
    /// </summary>
    class Story_TouhouStage02_01A : BaseStory
    {
        CharacterL_Touhou CharL;
        CharacterR_Touhou CharR;
        StoryBox SBox;
        CharacterName CharN;

        public Story_TouhouStage02_01A(StageDataPackage StageData) : base(StageData)
        {
            // Mirrored is set on the right portrait here and nowhere else. TxtureObject2 keeps
            // FaceYuka_base for the whole dialogue, while TxtureObject changes with each step.
            CharR = new CharacterR_Touhou(StageData, "FaceYuka_no") { TxtureObject2 = TextureObjectDictionary["FaceYuka_base"], Mirrored = true };
            CharL = new CharacterL_Touhou(StageData, "Myplane") { TxtureObject2 = TextureObjectDictionary["Myplane"] };

            SBox = new StoryBox(StageData);

            // Disabled at first; step 0 turns it on together with the first line.
            CharN = new CharacterName(StageData, "ename_Yuka")
            {
                Enabled = false
            };
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Because the children update before the switch, a new Active flag or line set below
            // reaches their Ctrl one call later.
            CharL.Ctrl();
            CharR.Ctrl();
            SBox.Ctrl();
            CharN.Ctrl();

            // Odd steps belong to the plane and even ones to the right speaker. There is no case
            // past 5, so later Time values do nothing here.
            switch (Time)
            {
                case 0:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceYuka_no"];
                    CharN.Enabled = true;
                    SBox.Text = "哎呀，花田里飞来了一架奇怪的飞机。";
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
                    CharR.TxtureObject = TextureObjectDictionary["FaceYuka_hp"];
                    SBox.Text = "是来看向日葵的吗？今天开得正好哦。";
                    break;
                case 3:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["Myplane"];
                    SBox.Text = "（雷达锁定了目标）";
                    break;
                case 4:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceYuka_no2"];
                    SBox.Text = "真是不懂风雅，那就陪你玩玩好啦！";
                    break;
                case 5:
                    // The last step enables the boss, switches the music, frees the text box,
                    // clears Story and brings in the fire, the magic circle and the warp.
                    Boss.Enabled = true;
                    // A single ChangeBGM call serves every difficulty here; its five numbers are
                    // passed on as given.
                    StageData.ChangeBGM(@".\BGM\どぶウサギ - Sleeping Terror.wav", 1800000, 0, 255, 2391400, 10160000);

                    // The title is placed at the right edge, 30 pixels above the bottom.
                    // OriginalPosition is then moved to 100 pixels below the field.
                    BulletTitle bt = new BulletTitle(StageData, "どぶウサギ - Sleeping Terror", new Point(BoundRect.Width, BoundRect.Height - 30));
                    bt.OriginalPosition = new PointF(BoundRect.Width, BoundRect.Height + 100);
                    bt.Scale = 0.5f;

                    SBox.Dispose();
                    Story = null;

                    new EmitterBossFire(StageData, Boss.OriginalPosition, Color.Yellow);
                    new MagicCircle(StageData, "MagicCircleSix") { Scale = 1.5f };
                    Background3D.WarpEnabled = true;
                    break;
            }
        }

        public override void Show()
        {
            // When the right side speaks, the plane is drawn first and covered by it; otherwise
            // the order is reversed.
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
