/*
 * A bullet whose speed is overwritten at up to two chosen frames, after base.Ctrl has updated it.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 速度が二回変わる弾：Time1でVelocity1、Time2でVelocity2になる（0なら変わらない）。
    /// </summary>
    public class Bullet_Touhou_01 : BaseBullet_Touhou
    {
        public int Time1 { get; set; }
        public float Velocity1 { get; set; }
        public int Time2 { get; set; }
        public float Velocity2 { get; set; }

        /// <summary>
        /// Velocity is a double because some callers pass a double literal.
        /// </summary>
        public Bullet_Touhou_01(StageDataPackage StageData, string textureName, PointF OriginalPosition, double Velocity, double Direction, byte ColorType)
            : base(StageData, textureName, OriginalPosition, (float)Velocity, Direction, ColorType)
        {
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Each check is an exact match, so each change happens once. If Time1 equals Time2,
            // both run and Velocity2 wins. For example, Time1 20 with Velocity1 1.5 keeps the
            // constructed speed until Time reaches 20.
            if (Time1 > 0 && Time == Time1)
            {
                Velocity = Velocity1;
            }
            if (Time2 > 0 && Time == Time2)
            {
                Velocity = Velocity2;
            }
        }
    }
}
