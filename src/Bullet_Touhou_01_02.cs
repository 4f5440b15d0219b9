/*
 * A bullet that, on the tick its Time reaches LifeTime, leaves behind a BaseBullet_Touhou with
 * texture SubBulletName, half its speed and the same direction and colour, then ends.
 * SubBulletName must be set before that tick.
 */
namespace Shooting
{
    public class Bullet_Touhou_01_02:Bullet_Touhou_01
    {
        string subBulletName;
        public string SubBulletName { get { return subBulletName; } set { subBulletName = value; } }
        public Bullet_Touhou_01_02(StageDataPackage StageData, string textureName,
            System.Drawing.PointF OriginalPosition, float Velocity,double Direction,
             byte ColorType)
                : base(StageData, textureName,
                     OriginalPosition,  Velocity,  Direction,
                 ColorType)
        { }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == LifeTime)
            {
                new BaseBullet_Touhou(StageData, SubBulletName, OriginalPosition, 
                    Velocity/2f, Direction, ColorType);
                GiveEndEffect();
            }
        }
    }
}
