/*
 * A curving laser made of one moving head plus a list of its recent positions. Ctrl moves the head
 * through the base class, then pushes the new position to the front of Trail. Trail[0] is
 * therefore the head and the last entry is the oldest point kept. The hit test, the boundary check
 * and drawing all walk this same list.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 曲がるレーザー：頭が普通の弾のように動き（DirectionVelocityDegreeで曲がる）、
    /// 体は頭の通った最後のLength個の位置をなぞる。画像は"bullet2_"+ImageIndex。
    /// </summary>
    public class Bullet_BendLaser : BaseBullet
    {
        private readonly List<PointF> Trail = new List<PointF>();
        private readonly int Length;

        public Bullet_BendLaser(StageDataPackage StageData, PointF Position, float Velocity, double Direction, int ImageIndex, int Length)
            : base(StageData, "bullet2_" + ImageIndex, Position, Velocity, Direction)
        {
            this.Length = Length;
            // Seeding the spawn point keeps Trail non-empty, which OutBoundary relies on when it
            // reads the last element.
            Trail.Add(Position);
        }

        public override void Ctrl()
        {
            base.Ctrl();
            Trail.Insert(0, OriginalPosition);
            // Only one point is inserted per call, so dropping the single entry at index Length
            // restores the cap. For example, with Length 20, the 21st insert makes Count 21 and
            // the oldest point (index 20) is removed.
            if (Trail.Count > Length)
            {
                Trail.RemoveAt(Length);
            }
        }

        /// <summary>
        /// Any point of the body counts.
        /// </summary>
        public override bool HitCheck(BaseObject other)
        {
            // Each point is a circle of radius Region + other.Region, so the cost grows with the
            // trail length.
            foreach (PointF p in Trail)
            {
                float dx = p.X - other.OriginalPosition.X, dy = p.Y - other.OriginalPosition.Y;
                float r = Region + other.Region;
                if (dx * dx + dy * dy < r * r)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Out once both the head and the tail are out.
        /// </summary>
        public override bool OutBoundary()
        {
            PointF tail = Trail[Trail.Count - 1];
            // The head is covered by base.OutBoundary. The tail uses the same margin, so the body
            // is not dropped while it is still on screen.
            return base.OutBoundary() && (tail.X < -OutsideRegion || tail.X > BoundRect.Width + OutsideRegion
                || tail.Y < -OutsideRegion || tail.Y > BoundRect.Height + OutsideRegion);
        }

        public override void Show()
        {
            SizeF size = new SizeF(TxtureObject.Width * Scale, TxtureObject.Height * Scale);
            Color color = Color.FromArgb(TransparentValue, ColorValue);
            // Every trail point gets an unrotated copy of the sprite centred on it, with no fade
            // along the body.
            foreach (PointF p in Trail)
            {
                SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, size, new PointF(size.Width / 2, size.Height / 2),
                    0, new PointF(p.X + BoundRect.X, p.Y + BoundRect.Y), color);
            }
        }
    }
}
