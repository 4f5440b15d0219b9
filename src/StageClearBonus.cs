/*
 * A stage-clear banner that adds the bonus to the player's score once when built, fades in at 6
 * per frame, and starts fading out at frame 100.
 */
using System.Drawing;

namespace Shooting {
	class StageClearBonus :BaseEffect{
		public StageClearBonus(StageDataPackage StageData,int Bonus):base(StageData) {
			this.LifeTime = 150;
			this.TxtureObject = TextureObjectDictionary["StageClear"];
			MyPlane.Score += Bonus;
			TransparentVelocity = 6;
			TransparentValue = 0;
			OriginalPosition = new PointF(BoundRect.Width/2,180);
			AngleDegree = 90;
		}

		public override void Ctrl() {
			base.Ctrl();
			if(Time == 100) {
				TransparentVelocity = -6;
			}
		}
	}
}
