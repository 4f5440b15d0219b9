/*
 * Plays a short two-portrait dialogue keyed to Time, then ends the stage. Each Ctrl updates both
 * portraits and the story box before acting on the current step. Show draws the speaking portrait
 * last.
 */
using SlimDX.DirectInput;

namespace Shooting
{
    /// <summary>
    /// 东方风神录_第一灵异谷测试版
    /// </summary>
    class Story_TouhouStage01_02A : BaseStory
    {
        CharacterL_Touhou CharL; //左边人物
        CharacterR_Touhou CharR; //右边人物
        StoryBox SBox; //对话盒，注意！不是对话框

        public Story_TouhouStage01_02A(StageDataPackage StageData)
            : base(StageData)
        {
            CharR = new CharacterR_Touhou(StageData, "face01lo");
            CharL = new CharacterL_Touhou(StageData, "Myplane");
            SBox = new StoryBox(StageData);

            CharR.TxtureObject2 = TextureObjectDictionary["face01lo"];
            CharL.TxtureObject2 = TextureObjectDictionary["Myplane"];
        }

        public override void Ctrl()
        {
            base.Ctrl();

            // Children update every tick so their own animations run even on steps with no switch
            // case.
            CharL.Ctrl();
            CharR.Ctrl();
            SBox.Ctrl();

            switch (Time)
            {
                // Each step marks one speaker active and sets the line shown in the story box.
                case 0:
                    CharR.Active = true;
                    CharL.Active = false;
                    CharR.TxtureObject = TextureObjectDictionary["face01lo"];
                    SBox.Text = "呜，这算什么啊？";
                    break;
                case 1:
                    CharR.Active = false;
                    CharL.Active = true;
                    CharL.TxtureObject = TextureObjectDictionary["Myplane"];
                    SBox.Text = "不用担心，这只是测试版。";
                    break;
                // Final step: closes the box, clears the current story so this object stops
                // running, starts a 50-tick background fade and ends the stage toward "St2".
                case 2:
                    SBox.Dispose();
                    Story = null;
                    new BackgroundTransitionOut(StageData, 50);
                    new EndStage(StageData, "St2", false);
                    break;
            }

        }

        public override void Show()
        {
            // The inactive character is drawn first so the active speaker overlaps it.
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
