/*
 * Point pickup: after the base checks, touching the player removes it, adds 500 to Score, spawns a
 * Score500 particle at its position and plays the pickup sound.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 点アイテム：Scoreを500上げる。
    /// </summary>
    class ScoreItem_Touhou : BaseItem
    {
        public ScoreItem_Touhou(StageDataPackage StageData, PointF Position)
            : base(StageData, "ScoreItem", Position)
        {
            Region = 8;
        }

        public override void HitCheckAll()
        {
            base.HitCheckAll();

            if (HitCheck(MyPlane))
            {
                ItemList.Remove(this);
                MyPlane.Score += 500;
                new ParticleScore(StageData, "Score500", Position);
                StageData.SoundPlay("se_item00.wav");
            }
        }
    }
}
