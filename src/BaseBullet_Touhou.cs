using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 東方風の敵弾。画像は"bullet{形}_{色}"、ColorTypeはその色。
    /// </summary>
    public class BaseBullet_Touhou : BaseBullet
    {
        #region 属性组
        public byte ColorType { get; set; }
        /// <summary>
        /// How many more times the bullet bounces off the field's edges.
        /// </summary>
        public int Reflect { get; set; }
        /// <summary>
        /// Downward acceleration (gravity) per frame.
        /// </summary>
        public float Ay { get; set; }
        /// <summary>
        /// Drawn size in pixels (0: the image's own size).
        /// </summary>
        public int SizeValue { get; set; }
        #endregion

        public BaseBullet_Touhou(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction, byte ColorType)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            this.ColorType = ColorType;
        }

        public override void Ctrl()
        {
            // Object initializers run after the constructor, so SizeValue is read here.
            if (Time == 0 && SizeValue != 0 && TxtureObject != null)
            {
                Scale = (float)SizeValue / TxtureObject.Width;
            }
            base.Ctrl();
            if (Reflect > 0)
            {
                float x = OriginalPosition.X, y = OriginalPosition.Y;
                if (x < 0 || x > BoundRect.Width)
                {
                    Direction = Math.PI - Direction;
                    Reflect--;
                }
                else if (y < 0 || y > BoundRect.Height)
                {
                    Direction = -Direction;
                    Reflect--;
                }
            }
        }

        public override void Move()
        {
            if (Ay != 0)
            {
                double vx = Velocity * Math.Cos(Direction);
                double vy = Velocity * Math.Sin(Direction) + Ay;
                Velocity = (float)Math.Sqrt(vx * vx + vy * vy);
                Direction = Math.Atan2(vy, vx);
            }
            base.Move();
        }
    }
}
