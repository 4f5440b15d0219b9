using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 敵弾の基本クラス。生成時にBulletListへ登録される。自機に触れるとミス。
    /// </summary>
    public class BaseBullet : BaseObject
    {
        /// <summary>
        /// BulletRemover and StageData.RemoveBullets leave these bullets alone.
        /// </summary>
        public bool UnRemoveable { get; set; }

        public BaseBullet(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            Region = 3;
            BulletList.Add(this);
        }

        public override void HitCheckAll()
        {
            if (HitCheck(MyPlane))
            {
                MyPlane.PreMiss();
            }
        }

        /// <summary>
        /// The bullet's image swells and fades where it was removed.
        /// </summary>
        public override void GiveEndEffect()
        {
            if (TxtureObject == null)
            {
                return;
            }
            ParticleBiger p = new ParticleBiger(StageData, null, Position, 0, Direction);
            p.TxtureObject = TxtureObject;
            p.LifeTime = 15;
            p.Angle = Angle;
        }

        /// <summary>
        /// A cancelled bullet leaves a small score item that flies to the player.
        /// </summary>
        public override void GiveItems()
        {
            new ScoreItem_Touhou2(StageData, OriginalPosition);
        }
    }
}
