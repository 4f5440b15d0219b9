/*
 * A title image effect given a start point, a DestPoint and speed 5, whose sprite turns to match
 * its direction and gains 2 opacity each frame.
 */
using System;
using System.Drawing;

namespace Shooting {
	class GameTitle :BaseEffect{
		public GameTitle(StageDataPackage StageData,string textureName,Point Position,Point DestPoint):base(StageData) {
			TxtureObject = TextureObjectDictionary[textureName];
			this.Position = Position;
			this.DestPoint = DestPoint;
			Velocity = 5;
		}

		public override void Ctrl() {
			base.Ctrl();
			Angle = -(float)(Direction - Math.PI/2);
			TransparentValue += 2;
		}
	}
}
