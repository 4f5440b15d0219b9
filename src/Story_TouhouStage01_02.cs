/*
 * A post-battle dialogue between a right portrait and a left portrait, with a text box. Each Ctrl
 * first updates the three child objects, then switches on Time. Each case sets which speaker is
 * active, swaps that speaker's face texture and sets the text. Case 8 disposes the box, detaches
 * the dialogue by nulling Story, starts a 50-tick black fade and creates EndStage for "St2". Show
 * draws the inactive portrait first, so the active speaker appears on top.
 */
namespace Shooting
{
    class Story_TouhouStage01_02 : BaseStory
    {
        CharacterL_Touhou CharL;
        CharacterR_Touhou CharR;
        StoryBox SBox;
        public Story_TouhouStage01_02(StageDataPackage StageData):base(StageData)
        {
            // The right portrait starts with the same texture for TxtureObject and TxtureObject2.
            // Case 0 sets TxtureObject to that texture again.
            CharR = new CharacterR_Touhou(StageData, "face01lo")
            {
                TxtureObject2 = TextureObjectDictionary["face01lo"]
            };
            CharL = new CharacterL_Touhou(StageData, "FaceAya_no")
            {
                TxtureObject2 = TextureObjectDictionary["FaceAya_base"]
            };

            SBox = new StoryBox(StageData);            
        }
        public override void Ctrl()
        {
            base.Ctrl();
            CharL.Ctrl();
            CharR.Ctrl();
            SBox.Ctrl();

            // Every dialogue case sets both Active flags, so exactly one portrait is active per
            // line. Show relies on this for its draw order.
            switch (Time)
            {
                case 0:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01lo"];
                    SBox.Text = "呜，被打败啦。";
                    break;
                case 1:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_no"];
                    SBox.Text = "别随便就开打么。";
                    break;
                case 2:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01dp"];
                    SBox.Text = "不过，实力确实强劲么。";
                    break;
                case 3:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_sw"];
                    SBox.Text = "所以说，这只是第一关么。";
                    break;
                case 4:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01dp"];
                    // The "\r\n" splits the line inside the text box.
                    SBox.Text = "凭着这样的实力，说不定能解决这\r\n次的异变。";
                    break;
                case 5:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_sw"];
                    SBox.Text = "那个，我只是个新闻记者而已，\r\n只是在取材而已。";
                    break;
                case 6:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01n2"];
                    SBox.Text = "前进吧，为了世界的和平！";
                    break;
                case 7:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_sw"];
                    SBox.Text = "唉，还是完全不能沟通的样子...";
                    break;
                case 8:
                    // The box is disposed and Story nulled in the same step that starts the
                    // transition overlay and the stage end.
                    SBox.Dispose();
                    Story = null;
                    // The overlay's transparency rises to full over these 50 ticks (see
                    // BackgroundTransitionOut).
                    new BackgroundTransitionOut(StageData, 50);
                    new EndStage(StageData, "St2", false);
                    break;
            }
        }
        /// <summary>
        /// The portrait drawn last covers the other, so the active speaker is always drawn second.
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
