using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 敵機の基本クラス。5引数の構築でEnemyPlaneListへ登録される。
    /// </summary>
    public class BaseEnemyPlane : BaseObject
    {
        #region 属性组
        /// <summary>
        /// Shoot() is called each frame only while this is true.
        /// </summary>
        public bool ShootEnabled { get; set; } = true;
        #endregion

        #region 字段组
        private bool Entered;
        private bool Dead;
        private bool BackFire;
        #endregion

        #region 構築
        /// <summary>
        /// Sets nothing and registers nothing (emitters fill themselves in).
        /// </summary>
        public BaseEnemyPlane()
        {
        }

        public BaseEnemyPlane(StageDataPackage StageData, string EnemyName, PointF OriginalPosition, float Velocity, double Direction)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction)
        {
            HealthPoint = 100;
            Region = 12;
            EnemyPlaneList.Add(this);
        }
        #endregion

        #region 方法组
        public override void Ctrl()
        {
            base.Ctrl();
            if (0 <= OriginalPosition.X && OriginalPosition.X <= BoundRect.Width
                && 0 <= OriginalPosition.Y && OriginalPosition.Y <= BoundRect.Height)
            {
                Entered = true;
            }
            if (HealthPoint <= 0)
            {
                Die();
            }
            if (!Dead && ShootEnabled)
            {
                Shoot();
            }
        }

        /// <summary>
        /// True once dead, or once the plane has left the field after having been inside it:
        /// planes may spawn far outside.
        /// </summary>
        public override bool OutBoundary()
        {
            return Dead || (LifeTime != 0 && Time > LifeTime) || (Entered && base.OutBoundary());
        }

        /// <summary>
        /// The plane fires one aimed bullet back when it dies, above Normal.
        /// </summary>
        public void SetBackFire()
        {
            BackFire = true;
        }

        public virtual void Hurt(int damage)
        {
            HealthPoint -= damage;
        }

        /// <summary>
        /// Player shots against this plane, and its body against the player.
        /// </summary>
        public override void HitCheckAll()
        {
            if (Dead)
            {
                return;
            }
            for (int i = MyBulletList.Count - 1; i >= 0; i--)
            {
                BaseObject shot = MyBulletList[i];
                if (HitCheck(shot))
                {
                    Hurt(shot.Damage);
                    shot.GiveEndEffect();
                    MyBulletList.RemoveAt(i);
                }
            }
            if (HitCheck(MyPlane))
            {
                MyPlane.PreMiss();
            }
            if (HealthPoint <= 0)
            {
                Die();
            }
        }

        protected virtual void Die()
        {
            if (Dead)
            {
                return;
            }
            Dead = true;
            GiveEndEffect();
            GiveItems();
            if (BackFire && Difficulty > DifficultLevel.Normal)
            {
                new BaseBullet_Touhou(StageData, "bullet2_13", OriginalPosition, 2, GetDirection(MyPlane), 13);
            }
            StageData.SoundPlay("se_enep00.wav");
        }
        #endregion
    }
}
