/*
 * Items join ItemList when built; each frame HitCheckAll may set Attracted, and Ctrl then either
 * steers toward the player or leaves the rise and fall to the base update.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// アイテムの基本クラス。生成時にItemListへ登録される。少し跳ねてから落ち、
    /// 自機がアイテム回収線（y=130）より上にいるか近くにいると自機へ飛んでいく。
    /// 取った時の効果はサブクラスのHitCheckAllが与える。
    /// </summary>
    public class BaseItem : BaseObject
    {
        /// <summary>
        /// Once set, the item flies to the player.
        /// </summary>
        protected bool Attracted;

        /// <summary>
        /// Velocity -2 pointing straight down is a rise; Accelerate 0.05 turns it into a fall after
        /// 40 frames and reaches MaxVelocity 2 after 80.
        /// </summary>
        public BaseItem(StageDataPackage StageData, string textureName, PointF Position)
            : base(StageData, textureName, Position, -2f, Math.PI / 2)
        {
            Region = 8;
            Accelerate = 0.05f;
            MaxVelocity = 2f;
            ItemList.Add(this);
        }

        public override void Ctrl()
        {
            if (Attracted && MyPlane != null)
            {
                Direction = GetDirection(MyPlane);
                Velocity = 8;
                Accelerate = 0;
            }
            base.Ctrl();
        }

        public override void HitCheckAll()
        {
            // Attracted is never cleared here, so the item keeps homing even if the player moves
            // back down.
            if (MyPlane != null && (MyPlane.OriginalPosition.Y < 130 || HitCheck(MyPlane, 40)))
            {
                Attracted = true;
            }
        }

        /// <summary>
        /// Only the bottom edge removes an item.
        /// </summary>
        public override bool OutBoundary()
        {
            return OriginalPosition.Y > BoundRect.Height + OutsideRegion;
        }
    }
}
