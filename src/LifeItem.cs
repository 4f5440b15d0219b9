/*
 * An extra-life item: touching MyPlane removes it from ItemList, adds one life and plays the
 * extend sound.
 */
using System.Drawing;
using System.Collections.Generic;

namespace Shooting
{
    class LifeItem : BaseItem
    {
        public LifeItem(StageDataPackage StageData, PointF Position)
            : base(StageData, "LifeItem", Position)
        {
            this.Region = 8;
        }

        public override void HitCheckAll()
        {
            base.HitCheckAll();

            if (HitCheck(MyPlane))
            {
                // Removing it first keeps the life from being added again on a later frame.
                ItemList.Remove(this);
                MyPlane.Life += 1;
                StageData.SoundPlay("se_extend.wav");
            }
        }
    }
}
