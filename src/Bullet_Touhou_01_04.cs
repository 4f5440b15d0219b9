/*
 * A bullet that, when Time reaches LifeTime, bursts into a ring of eight sub-bullets and removes
 * itself from BulletList.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 分裂弾：60フレーム目に、SubBulletName+ColorTypeの小弾8個の輪に分かれて消える。
    /// </summary>
    public class Bullet_Touhou_01_04 : Bullet_Touhou_01
    {
        /// <summary>
        /// Image prefix of the sub-bullets, without the colour (e.g. "bullet4_").
        /// </summary>
        public string SubBulletName { get; set; }

        public Bullet_Touhou_01_04(StageDataPackage StageData, string textureName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, textureName, OriginalPosition, Velocity, Direction, ColorType)
        {
            LifeTime = 60;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == LifeTime)
            {
                // Starting at the parent's Direction and stepping π/4 covers the full circle in 8
                // steps. One piece keeps the parent's heading.
                double d = Direction;
                for (int i = 0; i < 8; i++)
                {
                    // The ring's speed is fixed at 1.5 whatever the parent's speed, and Region 2
                    // gives each piece a small hit radius.
                    BaseBullet_Touhou b = new BaseBullet_Touhou(StageData, SubBulletName + ColorType, OriginalPosition, 1.5f, d, ColorType);
                    b.Region = 2;
                    d += Math.PI / 4;
                }
                GiveEndEffect();
                BulletList.Remove(this);
            }
        }
    }
}
