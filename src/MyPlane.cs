using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 自機。KClassを読んで移動・射撃・ボムを行う。ステージがStageData.MyPlaneに設定する。
    /// </summary>
    public class MyPlane : BaseObject
    {
        #region 属性组
        private int power;
        /// <summary>
        /// Shot power, kept within 0..400; each full 100 enables one option.
        /// </summary>
        public int Power
        {
            get { return power; }
            set { power = Math.Max(0, Math.Min(400, value)); }
        }
        public int Score { get; set; }
        public int Spell { get; set; }
        #endregion

        #region 字段组
        private readonly BaseSubPlane[] SubPlanes = new BaseSubPlane[4];
        private int InvincibleTime;
        private int BombTime;
        #endregion

        public MyPlane(StageDataPackage StageData)
            : base(StageData, "Myplane", new PointF(StageData.BoundRect.Width / 2, StageData.BoundRect.Height - 50), 0, -Math.PI / 2)
        {
            // The "Myplane" image is also the dialogue portrait, so it is drawn 32 px wide here.
            Scale = 32f / TxtureObject.Width;
            Region = 3;
            Life = 2;
            Spell = 3;
            Power = 0;
            for (int i = 0; i < SubPlanes.Length; i++)
            {
                SubPlanes[i] = new BaseSubPlane(StageData, "MySubPlane", OriginalPosition);
            }
        }

        #region 方法组
        public override void Ctrl()
        {
            int dx = (KClass.Key_Right ? 1 : 0) - (KClass.Key_Left ? 1 : 0);
            int dy = (KClass.Key_Down ? 1 : 0) - (KClass.Key_Up ? 1 : 0);
            if (dx != 0 || dy != 0)
            {
                Direction = Math.Atan2(dy, dx);
                Velocity = KClass.Key_Shift ? 2f : 4.5f;
            }
            else
            {
                Velocity = 0;
            }
            base.Ctrl();
            OriginalPosition = new PointF(Math.Max(0, Math.Min(BoundRect.Width, OriginalPosition.X)),
                Math.Max(0, Math.Min(BoundRect.Height, OriginalPosition.Y)));

            if (InvincibleTime > 0)
            {
                InvincibleTime--;
            }
            // Blinks while invincible.
            TransparentValue = (InvincibleTime > 0 && InvincibleTime % 8 < 4) ? 100 : 255;

            // Options: four places around the plane, closer together while Shift is held.
            float w = KClass.Key_Shift ? 12 : 24;
            float h = KClass.Key_Shift ? -16 : 8;
            for (int i = 0; i < SubPlanes.Length; i++)
            {
                float side = (i % 2 == 0) ? -1 : 1;
                SubPlanes[i].DestPoint = new PointF(OriginalPosition.X + side * w * (1 + i / 2), OriginalPosition.Y + h * (i / 2 == 0 ? 1 : -0.5f) + 10);
                SubPlanes[i].Enabled = i < Power / 100;
                SubPlanes[i].Ctrl();
            }

            if (BombTime > 0)
            {
                BombTime--;
                // The bomb keeps clearing bullets around the plane while it lasts.
                if (BombTime % 40 == 0)
                {
                    new BulletRemover(StageData, OriginalPosition);
                }
            }

            // Z also advances the dialogue, so nothing is fired while a story runs.
            if (Story != null)
            {
                return;
            }
            if (KClass.Key_Z && Time % 4 == 0)
            {
                Shoot();
                if (Time % 8 == 0)
                {
                    foreach (BaseSubPlane sub in SubPlanes)
                    {
                        if (sub.Enabled)
                        {
                            sub.Shoot();
                        }
                    }
                    StageData.SoundPlay("se_plst00.wav");
                }
            }
            if (KClass.Key_X && Spell > 0 && BombTime == 0)
            {
                Bomb();
            }
        }

        /// <summary>
        /// Main shot: two parallel shots straight up.
        /// </summary>
        public override void Shoot()
        {
            new MyPlaneBullet(StageData, "MyBullet", new PointF(OriginalPosition.X - 6, OriginalPosition.Y - 10), 12, -Math.PI / 2);
            new MyPlaneBullet(StageData, "MyBullet", new PointF(OriginalPosition.X + 6, OriginalPosition.Y - 10), 12, -Math.PI / 2);
        }

        private void Bomb()
        {
            Spell--;
            BombTime = 240;
            InvincibleTime = Math.Max(InvincibleTime, 240);
            new BulletRemover(StageData, OriginalPosition);
            new EffectDragon(StageData);
            new PaternosterDragonSlave(StageData);
            StageData.SoundPlay("se_nep00.wav");
        }

        /// <summary>
        /// Called by whatever touches the plane, possibly every frame: one miss, then a short
        /// invincibility during which further calls are ignored. With no life left the game is over.
        /// </summary>
        public void PreMiss()
        {
            if (InvincibleTime > 0)
            {
                return;
            }
            InvincibleTime = 120;
            new Emitter(StageData, OriginalPosition);
            StageData.SoundPlay("se_enep02.wav");
            if (Life == 0)
            {
                StageData.StateSwitchData = new StateSwitchDataPackage { NextState = "GameOver", NeedInit = true, SDPswitch = StageData };
                return;
            }
            Life--;
            OriginalPosition = new PointF(BoundRect.Width / 2, BoundRect.Height - 50);
            foreach (BaseSubPlane sub in SubPlanes)
            {
                sub.OriginalPosition = OriginalPosition;
                sub.Refresh();
            }
        }

        public override void Show()
        {
            base.Show();
            foreach (BaseSubPlane sub in SubPlanes)
            {
                sub.Show();
            }
        }
        #endregion
    }
}
