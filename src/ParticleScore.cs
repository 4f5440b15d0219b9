/*
 * A score popup launched at speed 1 toward direction -π/2 that loses 255/50 = 5 opacity each frame
 * after its first.
 */
using System;
using System.Drawing;

namespace Shooting {
	class ParticleScore :BaseEffect{
		public ParticleScore(StageDataPackage StageData,string textureName,PointF Position):base(StageData,textureName,Position,1,-(float)Math.PI/2){
			LifeTime = 50;
			Active = false;
		}

		public override void Ctrl() {
			Angle = (float)Math.PI;
			base.Ctrl();
			if(Time > 0) {
				TransparentValue -= 255/LifeTime;
			}
		}
	}
}
