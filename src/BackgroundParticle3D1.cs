/*
 * Background particle that registers itself in the shared 3D background list and fades in over its
 * first third of life and out over its last third.
 */
using System.Drawing;

namespace Shooting
{
	public class BackgroundParticle3D1 : BaseParticle3D
	{
		public BackgroundParticle3D1(StageDataPackage StageData, string textureName, PointF OriginalPosition, float Velocity, double Direction, int LifeTime)
			: base(StageData, textureName, OriginalPosition, Velocity, Direction)
		{
			Background3D.BackgroundParticleList.Add(this);
			TransparentValue = 0;
			this.LifeTime = LifeTime;
		}
		public override void Ctrl()
		{
			base.Ctrl();
			// The fade step is MaxTransparent * 3 / LifeTime, so each third moves through roughly
			// the full range; the middle third holds.
			if (0 < Time && Time < LifeTime / 3)
				TransparentValue = TransparentValue + MaxTransparent * 3 / LifeTime;
			else if (2 * LifeTime / 3 < Time && Time < LifeTime)
				TransparentValue = TransparentValue - MaxTransparent * 3 / LifeTime;
		}
	}
}
