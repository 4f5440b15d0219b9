/*
 * Power pickup: after base.HitCheckAll runs, touching the player removes it from the item list and
 * adds 5 to Power. An extra sound plays when Power crosses a multiple of 100.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 小Power：Powerを5上げる。
    /// </summary>
    class PowerItem_Touhou : BaseItem
    {
        public PowerItem_Touhou(StageDataPackage StageData, PointF Position)
            : base(StageData, "PowerItem", Position)
        {
            Region = 8;
        }

        public override void HitCheckAll()
        {
            base.HitCheckAll();

            if (HitCheck(MyPlane))
            {
                ItemList.Remove(this);
                // The old value is kept for the comparison. For example, 98 to 103 gives 0 and
                // then 1, so both sounds play.
                int P = MyPlane.Power;
                MyPlane.Power += 5;
                StageData.SoundPlay("se_item00.wav");
                // The power-up sound marks a new level (a new option), every 100.
                if (P / 100 != MyPlane.Power / 100)
                {
                    StageData.SoundPlay("se_powerup.wav");
                }
            }
        }
    }
}
