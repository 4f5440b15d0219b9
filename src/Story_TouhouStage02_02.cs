/*
 * Plays a five-line post-battle dialogue, switching the active portrait, its face and the box text
 * on each inherited Time value, then closes the stage. At Time 5 it disposes the box, clears Story
 * and creates an outward background transition and an EndStage aimed at "St3".
 */
namespace Shooting
{
    class Story_TouhouStage02_02 : BaseStory
    {
        private CharacterL_Touhou CharL;
        private CharacterR_Touhou CharR;
        private StoryBox SBox;

        public Story_TouhouStage02_02(StageDataPackage StageData)
            : base(StageData)
        {
            CharR = new CharacterR_Touhou(StageData, "FaceYuka_no");
            CharR.TxtureObject2 = TextureObjectDictionary["FaceYuka_base2"];
            CharR.Mirrored = true;

            CharL = new CharacterL_Touhou(StageData, "FaceAya_no");
            CharL.TxtureObject2 = TextureObjectDictionary["FaceAya_base"];

            SBox = new StoryBox(StageData);
        }

        public override void Ctrl()
        {
            base.Ctrl();
            CharL.Ctrl();
            CharR.Ctrl();
            SBox.Ctrl();

            // There is no case past 5, so once the stage-ending objects exist any later Time value
            // does nothing here.
            switch (Time)
            {
                case 0:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceYuka_lo"];
                    SBox.Text = "呜，好强。";
                    break;

                case 1:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_an"];
                    SBox.Text = "你才是，今天吃兴奋剂了吗。";
                    break;

                case 2:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceYuka_lo"];
                    // The embedded \r\n breaks this line into two rows of text.
                    SBox.Text = "今天的花儿受到了特别力量的眷顾，我\r\n是操作鲜花的妖怪当然要变强啦。";
                    break;

                case 3:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["FaceAya_lo2"];
                    SBox.Text = "好了，快告诉我花儿的线索啦。";
                    break;

                case 4:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["FaceYuka_lo"];
                    SBox.Text = "线索到谈不上，不过那边河岸的花好像\r\n也受了影响，去那边看一下吧。";
                    break;

                case 5:
                    SBox.Dispose();
                    Story = null;
                    // Neither new object is kept in a field; both are created only for their own
                    // effect after Story has been cleared.
                    new BackgroundTransitionOut(StageData, 50);
                    new EndStage(StageData, "St3", false);
                    break;
            }
        }

        public override void Show()
        {
            // The active portrait is drawn second so it overlaps the other, and the box is drawn
            // last, above both.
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
