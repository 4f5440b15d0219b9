/*
 * Spawns a short-lived emitter that fires rings of ten bend lasers around a point fixed at the
 * boss's position when the emitter is created. Shoot fires only when Time % 20 == 1, and Ctrl
 * removes the emitter from EnemyPlaneList once Time passes LifeTime (25), so the only matching
 * frames are Time 1 and 21.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    class Boss01Shoot0X5 : BaseBulleEmitter
    {
        public Boss01Shoot0X5(StageDataPackage StageData)
            : base(StageData)
        {
            LifeTime = 25;

            if (Boss == null)
                return;
            else
                OriginalPosition = Boss.OriginalPosition;
        }

        public override void Shoot()
        {
            //発弾
            if (Time % 20 != 1)
                return;
            //原点座標
            int laserCount = 10;
            int r2 = 10;
            // The ring's start angle aims at the player, and the Time / 5 term offsets it so the
            // two bursts do not line up.
            double rad = GetDirection(MyPlane) + Time / 5;

            for (int n = 0; n < laserCount; n++)
            {
                PointF p = new PointF((float)(OriginalPosition.X + r2 * Math.Cos(rad)), (float)(OriginalPosition.Y + r2 * Math.Sin(rad)));

                //弾初期化
                Bullet_BendLaser bl = new Bullet_BendLaser(StageData, p, 5, Math.PI / 2, 2, 40);
                bl.Direction = rad;
                // (Time - 1) / 20 is 0 for the burst at Time 1 and 1 for the burst at Time 21, so
                // the two rings curl in opposite directions.
                if ((Time - 1) / 20 == 1)
                {
                    bl.DirectionVelocityDegree = -2;
                }
                else
                {
                    bl.DirectionVelocityDegree = 2;
                }
                rad += Math.PI * 2 / laserCount;
            }

            StageData.SoundPlay("se_lazer00.wav");
        }

        /// <summary>
        /// コントロール
        /// </summary>
        public override void Ctrl()
        {
            base.Ctrl();


            if (Time > LifeTime)
            {
                EnemyPlaneList.Remove(this);
            }
        }
    }
}
