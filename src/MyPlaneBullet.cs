using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Player main shot. It adds itself to MyBulletList; the enemies test it against themselves.
    /// </summary>
    public class MyPlaneBullet : BaseObject
    {
        public MyPlaneBullet(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            Damage = 8;
            Region = 8;
            TransparentValue = 180;
            MyBulletList.Add(this);
        }

        public override void GiveEndEffect()
        {
            ParticleBiger p = new ParticleBiger(StageData, null, Position, 1f, Direction);
            p.TxtureObject = TxtureObject;
            p.LifeTime = 15;
        }
    }
}
