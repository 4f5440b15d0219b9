/*
 * Small point pickup, at half scale and attracted from creation, which touching the player turns
 * into 10 Score.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 小さい点アイテム（弾消しやボーナスで大量に出る）：最初から自機へ飛び、Scoreを10上げる。
    /// </summary>
    class ScoreItem_Touhou2 : BaseItem
    {
        public ScoreItem_Touhou2(StageDataPackage StageData, PointF Position)
            : base(StageData, "ScoreItem", Position)
        {
            Region = 8;
            Scale = 0.5f;
            Attracted = true;
        }

        /// <summary>
        /// Unlike the other items, it skips base.HitCheckAll, so only the contact check runs each
        /// frame.
        /// </summary>
        public override void HitCheckAll()
        {
            if (HitCheck(MyPlane))
            {
                ItemList.Remove(this);
                MyPlane.Score += 10;
                StageData.SoundPlay("se_item00.wav");
            }
        }
    }
}
