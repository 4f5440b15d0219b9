/*
 * A background sprite that joins Background.BackgroundList when built, sits centered horizontally
 * at height 200, and fades in each frame.
 */
using System;
using System.Drawing;

namespace Shooting {
	class BackgroundQB :BaseObject{
		public BackgroundQB(StageDataPackage StageData,string textureName):base(StageData,textureName,new PointF(0,0),0,Math.PI/2) {
			Background.BackgroundList.Add(this);
			OriginalPosition = new PointF(BoundRect.Width/2,200);
			TransparentValue = 0;
			Scale = 0.9f;
		}

		public override void Ctrl() {
			Time++;
			// Fading stops at 200, which is reached after 40 frames of +5.
			if(TransparentValue < 200){
				TransparentValue += 5;
			}
		}
	}
}
