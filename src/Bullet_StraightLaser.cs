/*
 * A straight laser moving along Direction as a head with a trailing body. The body length is
 * derived on each use from how far the head is from its spawn point, capped at Length. The tail,
 * the hit test, the boundary check and the drawing all rely on that derived length. The body is
 * drawn as a row of fading copies of one sprite.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 動く直線レーザー：長さLengthの体を、頭の後ろにGhostingMax個の像を並べて描く。
    /// 画像は"bullet1_"+ImageIndex。LaserHeadなら頭に大きめの像を描く。
    /// </summary>
    public class Bullet_StraightLaser : BaseBullet
    {
        public bool LaserHead { get; set; } = true;

        private readonly PointF StartPoint;
        private readonly int Length;
        private readonly int GhostingMax;

        public Bullet_StraightLaser(StageDataPackage StageData, PointF Position, float Velocity, double Direction, int ImageIndex, int Length, int GhostingMax)
            : base(StageData, "bullet1_" + ImageIndex, Position, Velocity, Direction)
        {
            StartPoint = Position;
            this.Length = Length;
            this.GhostingMax = GhostingMax;
        }

        /// <summary>
        /// The body grows from the start point up to Length.
        /// </summary>
        private float BodyLength
        {
            // For example, with Length 100, the body is 40 long when the head is 40 from
            // StartPoint. From 100 on it stays 100, and the tail follows the head.
            get { return Math.Min(Length, (float)GetDistance(StartPoint)); }
        }

        private PointF Tail
        {
            get
            {
                return new PointF(OriginalPosition.X - BodyLength * (float)Math.Cos(Direction),
                    OriginalPosition.Y - BodyLength * (float)Math.Sin(Direction));
            }
        }

        /// <summary>
        /// Distance from the other object to the segment from the tail to the head.
        /// </summary>
        public override bool HitCheck(BaseObject other)
        {
            double dx = other.OriginalPosition.X - OriginalPosition.X;
            double dy = other.OriginalPosition.Y - OriginalPosition.Y;
            // back is how far the object's projection lies behind the head along the beam.
            // Clamping it to 0..BodyLength picks the closest point on the segment, so a point
            // ahead of the head clamps to 0 and is measured from the head itself.
            double back = -(dx * Math.Cos(Direction) + dy * Math.Sin(Direction));
            back = Math.Max(0, Math.Min(BodyLength, back));
            // (px, py) is the offset from that closest point to the other object.
            double px = dx + back * Math.Cos(Direction);
            double py = dy + back * Math.Sin(Direction);
            return Math.Sqrt(px * px + py * py) < Region + other.Region;
        }

        public override bool OutBoundary()
        {
            // Only the tail is tested, since it trails the head while the laser moves along
            // Direction.
            PointF t = Tail;
            return t.X < -OutsideRegion || t.X > BoundRect.Width + OutsideRegion
                || t.Y < -OutsideRegion || t.Y > BoundRect.Height + OutsideRegion;
        }

        public override void Show()
        {
            // Copies are spaced BodyLength / GhostingMax apart from the head. For example, a body
            // of 100 with 5 copies puts them at 0, 20, 40, 60 and 80, with integer alpha falling
            // from full to a fifth.
            float step = BodyLength / GhostingMax;
            for (int i = 0; i < GhostingMax; i++)
            {
                PointF p = new PointF(OriginalPosition.X - i * step * (float)Math.Cos(Direction),
                    OriginalPosition.Y - i * step * (float)Math.Sin(Direction));
                Draw(p, Scale, TransparentValue * (GhostingMax - i) / GhostingMax);
            }
            if (LaserHead)
            {
                // Drawn after the body, so the enlarged head sits over the first copy.
                Draw(OriginalPosition, Scale * 1.5f, TransparentValue);
            }
        }

        private void Draw(PointF p, float scale, int alpha)
        {
            SizeF size = new SizeF(TxtureObject.Width * scale, TxtureObject.Height * scale);
            // Sprites are centred and turned by Direction − π/2, so a sprite pointing down the
            // screen lines up with the travel direction.
            SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, size, new PointF(size.Width / 2, size.Height / 2),
                (float)Direction - pi / 2, new PointF(p.X + BoundRect.X, p.Y + BoundRect.Y), Color.FromArgb(alpha, ColorValue));
        }
    }
}
