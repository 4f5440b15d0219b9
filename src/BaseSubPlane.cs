/*
 * A follower sprite that steers toward DestPoint every frame, fires a guided bullet straight up
 * when Shoot is called, and draws only while Enabled.
 */
using System;
using System.Drawing;

namespace Shooting {
	public class BaseSubPlane :BaseObject{
		public double ShootDirection {get;set;}
		
		public BaseSubPlane(StageDataPackage StageData,string textureName,PointF Position):base(StageData,textureName,Position,0.0f,Math.PI/2) {
		}

		public virtual void Refresh() {
			this.Time = 0;
		}

		public override void Ctrl() {
			base.Ctrl();
			
			MoveToPoint(this.DestPoint);
		}
		
		//移動命令
		public void MoveToPoint(PointF DP) {
			// Speed is distance divided by 2.5, so 10 pixels away gives 4; within 2 pixels it
			// creeps at 0.5, and it stops only on exact arrival.
			float Dis = (float)this.GetDistance(DP);
			//位置を補正する
			if(Dis>2) {
				this.Velocity = Dis/2.5f;
			} else if(Dis > 0) {
				this.Velocity = 0.5f;
			} else {
				this.Velocity = 0;
			}
			this.Direction = this.GetDirection(DP);
			Angle = -(float)(Direction - Math.PI/2);
		}
		
		public override void Shoot() {
			BulletGuidance Shot = new BulletGuidance(StageData,"子机子弹",Position,8,-Math.PI/2);
			Shot.TransparentValue = 150;
			Shot.Angle = (float)Math.PI;
		}
		
		public override void Show() {
			if(!Enabled) {
				return ;
			}
			base.Show();
		}
	}
}
