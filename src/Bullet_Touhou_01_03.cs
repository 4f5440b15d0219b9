/*
 * A bullet that, when Time reaches LifeTime, spawns a three-way fan of sub-bullets and removes
 * itself from BulletList.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 分裂弾：40フレーム目に、SubBulletName+ColorTypeの小弾三つ（±0.25 rad）に分かれて消える。
    /// </summary>
    public class Bullet_Touhou_01_03 : Bullet_Touhou_01
    {
        /// <summary>
        /// Image prefix of the sub-bullets, without the colour (e.g. "bullet4_").
        /// </summary>
        public string SubBulletName { get; set; }

        public Bullet_Touhou_01_03(StageDataPackage StageData, string textureName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, textureName, OriginalPosition, Velocity, Direction, ColorType)
        {
            LifeTime = 40;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Checked after base.Ctrl, so the pieces start from the parent's latest position and
            // speed.
            if (Time == LifeTime)
            {
                for (int i = -1; i <= 1; i++)
                {
                    // Pieces go 0.3 faster than the parent's current speed, at Direction − 0.25,
                    // Direction and Direction + 0.25 rad. The key joins SubBulletName and the
                    // ColorType number, so "bullet4_" and 3 give "bullet4_3".
                    BaseBullet_Touhou b = new BaseBullet_Touhou(StageData, SubBulletName + ColorType, OriginalPosition, Velocity + 0.3f, Direction + i * 0.25, ColorType);
                    b.Region = 2;
                }
                GiveEndEffect();
                BulletList.Remove(this);
            }
        }
    }
}
