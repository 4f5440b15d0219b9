/*
 * A bullet whose path bends under constant downward acceleration: launch speed is split into X and
 * Y parts, and the bullet turns to face its current motion.
 */
using System;
using System.Drawing;

namespace Shooting {
	class BulletGravity :BaseBullet{
		float velocityX; public float VelocityX {get{return velocityX;}set{velocityX=value;}}
		float velocityY; public float VelocityY {get{return velocityY;}set{velocityY=value;}}
		float velocityMax; public float VelocityMax {get{return velocityMax;}set{velocityMax=value;}}
		float gravity = 0.03f; public float Gravity {get{return gravity;}set{gravity=value;}}
		
		public BulletGravity(StageDataPackage StageData,string textureName,PointF Position,float Velocity,double Direction):base(StageData,textureName,Position,Velocity,Direction) {
			VelocityX = Velocity*(float)Math.Cos(Direction);
			VelocityY = Velocity*(float)Math.Sin(Direction);
			VelocityMax = 2f;
		}

		public override void Move() {
			float px,py;
			px = Position.X + VelocityX;
			py = Position.Y + VelocityY;
			// Gravity is added only while VelocityY is below VelocityMax, so with the defaults the
			// fall speed stops just under 2.03.
			if(VelocityY < VelocityMax){
				VelocityY += Gravity;
			}
			Position = new PointF(px,py);
			Direction = Math.Atan2(VelocityY,VelocityX);
		}
	}
}
