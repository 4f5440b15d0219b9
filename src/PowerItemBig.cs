/*
 * Handles a large power pickup that removes itself on contact with the player, adds 100 power,
 * shows a 500 score particle and plays sounds.
 */
using System.Drawing;
using System.Collections.Generic;

namespace Shooting
{
    /// <summary>
    /// 大Power康，1m大的有长耗时的那种
    /// </summary>
    class PowerItemBig : BaseItem
    {
        public PowerItemBig(StageDataPackage StageData, PointF Position)
            : base(StageData, "PowerItemBig", Position)
        {
            // Collision radius against the player.
            Region = 8;
        }

        #region 方法组
        public override void HitCheckAll()
        {
            base.HitCheckAll();

            if (HitCheck(MyPlane))
            {
                ItemList.Remove(this);

                float P = MyPlane.Power;
                MyPlane.Power += 100;
                new ParticleScore(StageData, "Score500", Position);
                StageData.SoundPlay("se_item00.wav");

                // Power may be capped by the player plane, so the power-up sound plays only when
                // the value actually rose.
                if (P != MyPlane.Power)//如果Power变化，播放音效
                {
                    StageData.SoundPlay("se_powerup.wav");
                }
            }
        }
        #endregion
    }
}
