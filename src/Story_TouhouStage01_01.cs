/*
 * Plays a six-line pre-boss dialogue between a left and a right portrait, then starts the boss
 * fight. Each Ctrl updates the base story and every part, then switches on the inherited Time to
 * set the active speaker, their face texture and the box text. At Time 6 it enables the boss,
 * picks the music by difficulty, shows the track title, ends the dialogue and starts the boss
 * effects. Show draws the active speaker last so it overlaps the other.
 */
using System.Drawing;

namespace Shooting
{
    class Story_TouhouStage01_01 : BaseStory
    {
        /// <summary>
        /// The constructor gives each portrait a second texture that stays fixed, while the script
        /// swaps only TxtureObject from line to line.
        /// </summary>
        private CharacterL_Touhou CharL;
        private CharacterR_Touhou CharR;
        private StoryBox SBox;
        private CharacterName CharN;

        public Story_TouhouStage01_01(StageDataPackage StageData)
            : base(StageData)
        {
            CharR = new CharacterR_Touhou(StageData, "face01an");
            CharR.TxtureObject2 = TextureObjectDictionary["face01no"];

            CharL = new CharacterL_Touhou(StageData, "FaceAya_no");
            CharL.TxtureObject2 = TextureObjectDictionary["FaceAya_base"];

            SBox = new StoryBox(StageData);

            CharN = new CharacterName(StageData, "ename_Milk");
            // The name plate is built hidden and shown only when the first line is set at Time 0.
            CharN.Enabled = false;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            CharL.Ctrl();
            CharR.Ctrl();
            SBox.Ctrl();
            CharN.Ctrl();

            // Only Time values 0 to 6 act; cases 0 to 5 just set state, so running one again while
            // Time is unchanged alters nothing.
            switch (Time)
            {
                case 0:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01no"];
                    CharN.Enabled = true;
                    SBox.Text = "不错么，竟然能到达这里。";
                    break;

                case 1:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_no"];
                    SBox.Text = "这才第一关吧...";
                    break;

                case 2:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01dp"];
                    SBox.Text = "真实令人敬佩的技术啊。";
                    break;

                case 3:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_sw"];
                    SBox.Text = "那个，你在听我说话吗？";
                    break;

                case 4:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01n2"];
                    SBox.Text = "不过，既然到这里了就准备受死吧！";
                    break;

                case 5:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_sw"];
                    SBox.Text = "完全不能沟通的样子...";
                    break;

                case 6:
                    Boss.Enabled = true;
                    // Above Normal the track uses the two-argument overload; at Normal or below it
                    // uses the overload that takes extra numeric arguments.
                    if (Difficulty > DifficultLevel.Normal)
                        StageData.ChangeBGM(@".\BGM\悪戯に命を賭けて ～ Trick or Die.wav", false);

                    else
                        StageData.ChangeBGM(@".\BGM\悪戯に命を賭けて ～ Trick or Die.wav", 0, 0, 255, 1599000, 3216000);
                    (Boss as Boss_Milk).TimeStart = this.TimeMain;

                    BulletTitle BT = new BulletTitle(StageData, "悪戯に命を賭けて ～ Trick or Die", new Point(BoundRect.Width, BoundRect.Height - 30));
                    BT.OriginalPosition = new PointF(BoundRect.Width, BoundRect.Height + 100);
                    BT.Scale = 0.5f;

                    // Disposing the box and clearing the shared Story reference ends the dialogue,
                    // while the rest of this case still runs to the break.
                    SBox.Dispose();
                    Story = null;

                    // The fire effect starts at the boss's OriginalPosition, and the magic circle
                    // and background warp are switched on with it.
                    new EmitterBossFire(StageData, Boss.OriginalPosition, Color.DeepSkyBlue);

                    MagicCircle MC = new MagicCircle(StageData, "MagicCircleSix");
                    MC.Scale = 1.5f;
                    Background3D.WarpEnabled = true;

                    break;
            }
        }

        public override void Show()
        {
            // Whichever portrait is active is drawn second so it sits on top; the box and name
            // plate are drawn last, over both.
            if (CharR.Active == true)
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
