/*
 * A short dialogue scene stepped by Time. Each step sets which portrait is active and swaps
 * textures and text, and the third step closes the box, clears Story, and starts the move to stage
 * St3.
 */
namespace Shooting {
	class Story_TouhouStage02_02A : BaseStory{
		CharacterL_Touhou CharL;
		CharacterR_Touhou CharR;
		StoryBox SBox;
		
		public Story_TouhouStage02_02A(StageDataPackage StageData):base(StageData) {
			CharR = new CharacterR_Touhou(StageData,"FaceYuka_no") {
				TxtureObject2 = TextureObjectDictionary["FaceYuka_base2"],
				Mirrored = true,
			};
			CharL = new CharacterL_Touhou(StageData,"Myplane") {
				TxtureObject2 = TextureObjectDictionary["Myplane"],
			};
			
			SBox = new StoryBox(StageData);
		}
		
		public override void Ctrl() {
			base.Ctrl();
			
			CharL.Ctrl();
			CharR.Ctrl();
			SBox.Ctrl();
			
			// At Time 0 the right portrait speaks, at 1 the left replies, and at 2 the scene ends.
			switch(Time) {
			case 0:
				CharR.Active = true;
				CharL.Active = false;
				CharR.TxtureObject = TextureObjectDictionary["FaceYuka_lo"];
				SBox.Text = "呜，不带这么玩的。";
				break;
			case 1:
				
				CharR.Active = false;
				CharL.Active = true;
				CharL.TxtureObject = TextureObjectDictionary["Myplane"];
				SBox.Text = "不用担心，这只是测试版。";
				break;
			case 2:
				SBox.Dispose();
				
				Story = null;
				new BackgroundTransitionOut(StageData,50);
				new EndStage(StageData,"St3",false);
				break;
			}
		}

		public override void Show() {
			// The active speaker is drawn last, so it sits on top of the other portrait.
			if(CharR.Active) {
				CharL.Show();
				CharR.Show();
			} else {
				CharR.Show();
				CharL.Show();
			}
			SBox.Show();
		}
	}
}
