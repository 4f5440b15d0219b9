/*
 * Dialogue played after a boss is beaten, stepped by Time with the same portrait and text-box
 * pattern as the other story scenes but without a name label. Cases 0 to 4 set the active speaker,
 * face and line. Case 5 appears first in the switch but only runs when Time is 5; it disposes the
 * box, clears Story, starts a 50-step transition out and creates EndStage with "St4".
 */
namespace Shooting
{
    class Story_TouhouStage03_02 : BaseStory
    {
        CharacterL_Touhou CharL;
        CharacterR_Touhou CharR;

        StoryBox SBox;

        public Story_TouhouStage03_02(StageDataPackage StageData)
            : base(StageData)
        {
            CharR = new CharacterR_Touhou(StageData, "FaceKomachi_no")
            {
                TxtureObject2 = TextureObjectDictionary["FaceKomachi_base2"],
                Mirrored = true,
            };
            CharL = new CharacterL_Touhou(StageData, "FaceAya_no")
            {
                TxtureObject2 = TextureObjectDictionary["FaceAya_base"],
            };

            SBox = new StoryBox(StageData);
        }

        public override void Ctrl()
        {
            base.Ctrl();
            CharL.Ctrl();
            CharR.Ctrl();
            SBox.Ctrl();

            switch (Time)
            {
                #region


                // Switch order has no effect, so this still runs after cases 0 to 4.
                case 5:
                    //----------------対話終了---------
                    SBox.Dispose();
                    this.Story = null;

                    new BackgroundTransitionOut(StageData, 50);
                    // Created after Story is cleared, so the stage end starts once the dialogue is
                    // gone.
                    new EndStage(StageData, "St4", false);

                    break;
                #endregion
                #region 0
                case 0:
                    CharR.Active = true;
                    CharL.Active = false;

                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_lo"];

                    SBox.Text = "好吧，我认输。";
                    break;
                #endregion

                #region ss
                case 1:
                    // Same speaker and face as case 0; only the line changes.
                    CharR.Active = true;
                    CharL.Active = false;

                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_lo"];

                    SBox.Text = "你前面说什么来着？";
                    break;
                #endregion
                #region ss

                case 2:
                    CharR.Active = false;
                    CharL.Active = true;

                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_sw"];

                    SBox.Text = "那个，花之异变什么的...";
                    break;
                #endregion

                #region 3
                case 3:
                    CharR.Active = true;
                    CharL.Active = false;

                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_lo"];

                    SBox.Text = "既然都到这里了，索性去冥界看看吧。";
                    // Built in three parts, with a single '\n' character between the two
                    // sentences.
                    SBox.Text += '\n';
                    SBox.Text += "那颗樱花树要是出了什么问题可不得了";

                    break;
                #endregion
                #region 
                case 4:
                    CharR.Active = false;
                    CharL.Active = true;

                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_sw"];

                    SBox.Text = "嗯，就这样吧...";
                    break;
                #endregion


                

            }
        }

        /// <summary>
        /// Draws the active portrait last so it appears in front, then the box on top.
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
        }
    }
}
