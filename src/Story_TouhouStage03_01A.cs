/*
 * A pre-boss dialogue between the player's sprite on the left and a mirrored portrait on the
 * right, with a text box and a name caption. The caption is hidden until the right side first
 * speaks. Case 4 ends the dialogue: it enables the boss, changes the music, disposes the box,
 * nulls Story and turns on the 3D background's warp.
 */
namespace Shooting
{
    class Story_TouhouStage03_01A:BaseStory
    {
        CharacterL_Touhou CharL;
        CharacterR_Touhou CharR;
        StoryBox SBox;
        CharacterName CharN;
        public Story_TouhouStage03_01A(StageDataPackage StageData):base(StageData)
        {
            CharR = new CharacterR_Touhou(StageData, "FaceKomachi_no") { TxtureObject2 = TextureObjectDictionary["FaceKomachi_base"], Mirrored = true };
            CharL = new CharacterL_Touhou(StageData, "Myplane") { TxtureObject2 = TextureObjectDictionary["Myplane"] };

            SBox = new StoryBox(StageData);

            // The caption starts disabled. Case 1 enables it, and setting it again in case 3
            // changes nothing once it is on.
            CharN = new CharacterName(StageData, "ename_Komachi")
            {
                Enabled=false
            };
        }
        public override void Ctrl()
        {
            base.Ctrl();
            CharL.Ctrl();
            CharR.Ctrl();
            SBox.Ctrl();
            CharN.Ctrl();


            // Each case sets both Active flags, so the draw order in Show always puts the current
            // speaker on top.
            switch (Time)
            {
                case 0:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["Myplane"];
                    SBox.Text = "......";
                    break;
                case 1:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_no"];
                    CharN.Enabled = true;
                    SBox.Text = "这不是活飞机该来的地方...";
                    break;
                case 2:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["Myplane"];
                    SBox.Text = "......";
                    break;
                case 3:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_sw"];
                    CharN.Enabled = true;
                    SBox.Text = "总之，开打吧...";
                    break;
                case 4:
                    // The boss, the music change and the warp are all switched on in the same step
                    // that removes the dialogue.
                    Boss.Enabled = true;
                    StageData.ChangeBGM(@".\BGM\火龍狂演-Karyuu Kyouen-.wav", 0, 0, 255, 1055500, 4720000);
                    SBox.Dispose();
                    Story = null;
                    Background3D.WarpEnabled = true;
                    break;
            }
        }
        /// <summary>
        /// The name caption is drawn after the portraits and the box, so it sits above them.
        /// </summary>
        public override void Show()
        {
            if(CharR.Active)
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
