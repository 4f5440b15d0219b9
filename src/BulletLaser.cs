using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 固定レーザー：OriginalPositionからDirectionの方向へ伸びる。
    /// 長さは画像の高さ×ScaleLength、幅は画像の幅×ScaleWidth、当たりの半幅はRegion×ScaleWidth。
    /// </summary>
    public class BulletLaser : BaseBullet
    {
        /// <summary>
        /// Targets that the subclasses grow ScaleLength and ScaleWidth toward.
        /// </summary>
        public float DesScaleLength { get; set; }
        public float DesScaleWidth { get; set; }

        public BulletLaser(StageDataPackage StageData, string textureName, PointF OriginalPosition, float Velocity, double Direction)
            : base(StageData, textureName, OriginalPosition, Velocity, Direction)
        {
        }

        /// <summary>
        /// The other object's offset is turned into the beam's frame: along the beam it must lie
        /// within the length, across it within the half-width, both widened by its Region.
        /// </summary>
        public override bool HitCheck(BaseObject other)
        {
            double dx = other.OriginalPosition.X - OriginalPosition.X;
            double dy = other.OriginalPosition.Y - OriginalPosition.Y;
            double along = dx * Math.Cos(Direction) + dy * Math.Sin(Direction);
            double across = -dx * Math.Sin(Direction) + dy * Math.Cos(Direction);
            return along > -other.Region && along < TxtureObject.Height * ScaleLength * Scale + other.Region
                && Math.Abs(across) < Region * ScaleWidth + other.Region;
        }

        public override void Show()
        {
            if (TxtureObject == null || !Enabled)
            {
                return;
            }
            // The top edge of the image sits on OriginalPosition and the image runs along Direction.
            SizeF size = new SizeF(TxtureObject.Width * ScaleWidth * Scale, TxtureObject.Height * ScaleLength * Scale);
            SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, size, new PointF(size.Width / 2, 0),
                (float)Direction - pi / 2 + Angle, new PointF(OriginalPosition.X + BoundRect.X, OriginalPosition.Y + BoundRect.Y),
                Color.FromArgb(TransparentValue, ColorValue));
        }
    }
}
