/*
 * A 3D particle that joins the stage's particle list, starts at opacity 128, shrinks late in its
 * life and sways.
 */
using System;
using System.Drawing;

namespace Shooting {
	public class Particle3D4 :BaseParticle3D{
		private float maxScale;
		
		public Particle3D4(StageDataPackage StageData,string textureName,PointF OriginalPosition,float Velocity,double Direction,int LifeTime):base(StageData,textureName,OriginalPosition,Velocity,Direction) {
			Active = true;
			StageData.Particle3D.ParticleList.Add(this);
			
			MaxTransparent = 128;
			TransparentValue = MaxTransparent;
			
			this.LifeTime = LifeTime;
			Accelerate = Ran.Next(10)/100.0f;
		}
		
		public override void Ctrl() {
			base.Ctrl();
			
			if(this.Time == 1) {
				maxScale = this.Scale;
			} else
			if(LifeTime*3/4<Time && Time<=LifeTime) {
				// Removing maxScale*4/LifeTime each frame over the last quarter of its life brings
				// it near zero; with LifeTime 100, each frame removes 4% of maxScale.
				Scale -= maxScale*4.0f/LifeTime;
			}
			//なめらか
			float r = 8/Vy;
			Vx = 10 * (float)Math.Sin(Time/r);
			this.Depth += 10 * (float)Math.Cos(Time/r);
		}
	}
}
