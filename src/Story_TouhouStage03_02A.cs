/*
 * Plays a short dialogue between a right portrait and the player's sprite, then ends the stage
 * toward "St4". The switch on the inherited Time has no case 2, so the speaker and text set at
 * Time 1 stay on screen for that step. Time 4 closes the box, clears Story and creates the
 * transition and EndStage objects.
 */
namespace Shooting
{
    class Story_TouhouStage03_02A : BaseStory
    {
        private CharacterL_Touhou CharL;
        private CharacterR_Touhou CharR;
        private StoryBox SBox;

        public Story_TouhouStage03_02A(StageDataPackage StageData)
            : base(StageData)
        {
            CharR = new CharacterR_Touhou(StageData, "FaceKomachi_no");
            CharR.TxtureObject2 = TextureObjectDictionary["FaceKomachi_base2"];
            CharR.Mirrored = true;

            // The left side uses the "Myplane" texture for both of its textures, and case 1 sets
            // it again, so its picture never changes.
            CharL = new CharacterL_Touhou(StageData, "Myplane");
            CharL.TxtureObject2 = TextureObjectDictionary["Myplane"];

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
                case 0:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_lo"];
                    SBox.Text = "好吧，反正只是测试版对吧。";
                    break;

                case 1:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["Myplane"];
                    SBox.Text = "不用担心，这只.......";
                    break;

                case 3:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceKomachi_lo"];
                    SBox.Text = "好了，快结束吧。";
                    break;

                case 4:
                    SBox.Dispose();
                    Story = null;
                    // The transition out is created before EndStage, in the same order as the
                    // other dialogue that closes a stage.
                    new BackgroundTransitionOut(StageData, 50);
                    new EndStage(StageData, "St4", false);
                    break;
            }
        }

        public override void Show()
        {
            // The active portrait is drawn second so it overlaps the other; the box is drawn last.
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
        }
    }
}
