/*
 * Dialogue played before a boss fight, stepped by Time. Each Ctrl updates both portraits, the text
 * box and the name label, then runs the case for the current Time. That case sets which side is
 * active, the speaker's face texture and the line shown. Time 7 ends the dialogue: it enables the
 * boss, changes the music, shows the track title, removes the box, clears Story and starts the
 * boss effects. Show draws the inactive portrait first so the active one sits on top.
 */
namespace Shooting
{
    class Story_TouhouStage02_01 : BaseStory
    {
        CharacterL_Touhou CharL;
        CharacterR_Touhou CharR;

        StoryBox SBox;

        CharacterName CharN;

        public Story_TouhouStage02_01(StageDataPackage StageData)
            : base(StageData)
        {
            // TxtureObject2 holds the base face, while each case swaps the expression through
            // TxtureObject.
            CharR = new CharacterR_Touhou(StageData, "FaceYuka_no")
            {
                TxtureObject2 = TextureObjectDictionary["FaceYuka_base"],
                Mirrored = true,
            };
            CharL = new CharacterL_Touhou(StageData, "FaceAya_no")
            {
                TxtureObject2 = TextureObjectDictionary["FaceAya_base"],
            };

            SBox = new StoryBox(StageData);

            // Kept hidden until case 0 turns it on with the first line.
            CharN = new CharacterName(StageData, "ename_Yuka")
            {
                  Enabled = false,  
            };
        }

        public override void Ctrl()
        {
            base.Ctrl();
            CharL.Ctrl();
            CharR.Ctrl();
            SBox.Ctrl();

            CharN.Ctrl();

            // Any Time value with no case just keeps the current line and faces on screen.
            switch (Time)
            {
                #region 0
                case 0:
                    CharR.Active = true;
                    CharL.Active = false;

                    CharR.TxtureObject = TextureObjectDictionary["FaceYuka_no"];

                    CharN.Enabled = true;

                    // Long lines are wrapped by hand with \r\n inside the string.
                    SBox.Text = "这不是文吗，今天吹的什么风？";
                    break;
                #endregion

                #region ss
                case 1:
                    CharR.Active = false;
                    CharL.Active = true;

                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_no"];

                    SBox.Text = "没什么，我只是在取材而已。话说，\r\n不见得今天花儿也很不正常吗？";
                    break;
                #endregion
                #region ss

                case 2:
                    CharR.Active = true;
                    CharL.Active = false;

                    CharR.TxtureObject = TextureObjectDictionary["FaceYuka_hp"];

                    SBox.Text = "是啊，多亏如此，今天的向日葵很厉\r\n害呢！";
                    break;

                #endregion


                #region 3
                case 3:
                    CharR.Active = false;
                    CharL.Active = true;

                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_no"];

                    SBox.Text = "哦！感觉到大新闻了。有什么线索吗？\r\n";
                    break;
                #endregion

                #region if
                case 4:
                    CharR.Active = true;
                    CharL.Active = false;

                    CharR.TxtureObject = TextureObjectDictionary["FaceYuka_no"];

                    SBox.Text = "线索到不是没有，不过现在这样子很\r\n好，我可不让你搅局。";
                    break;
                #endregion

                #region ss
                case 5:
                    CharR.Active = false;
                    CharL.Active = true;

                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_an"];

                    SBox.Text = "想阻碍新闻记者取材可是不现实的哦！";
                    break;

                #endregion

                #region ss
                case 6:
                    CharR.Active = true;
                    CharL.Active = false;

                    CharR.TxtureObject = TextureObjectDictionary["FaceYuka_no2"];

                    SBox.Text = "既然如此，就较量一下好啦！";
                    break;

                #endregion

                #region ss
                case 7:
                    // Final step: the fight setup happens once, and there are no cases past 7.
                    Boss.Enabled = true;

                    StageData.ChangeBGM(@".\BGM\どぶウサギ - Sleeping Terror.wav", 1800000, 0, 255, 2391400, 10160000);

                    // The title is built at the bottom-right, then its OriginalPosition is set 100
                    // below the bottom edge.
                    BulletTitle bt =  new BulletTitle(StageData, "どぶウサギ - Sleeping Terror", new System.Drawing.Point(BoundRect.Width, BoundRect.Height - 30));

                    bt.OriginalPosition = new System.Drawing.PointF(BoundRect.Width, BoundRect.Height + 100);
                    bt.Scale = 0.5f;
                    // Disposing the box and setting Story to null end the dialogue.
                    SBox.Dispose();
                    this.Story = null;
                    new EmitterBossFire(StageData, Boss.OriginalPosition, System.Drawing.Color.Yellow);
                    MagicCircle mc2 = new MagicCircle(StageData, "MagicCircleSix");
                    mc2.Scale = 1.5f;
                    Background3D.WarpEnabled = true;
                    break;
                    
                #endregion

            }
        }

        /// <summary>
        /// Whichever side is active is drawn last so it overlaps the other portrait.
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
