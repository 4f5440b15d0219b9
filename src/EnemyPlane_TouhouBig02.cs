/*
 * A big enemy with 1100 health. At frame 120 it fires one ring of bullets, with the first bullet
 * aimed at the player. At frame 200, Ctrl switches to speed 2 and heads for DestPoint2, so
 * DestPoint2 must be set before that frame.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class EnemyPlane_TouhouBig02 : EnemyPlane_TouhouBig
    {
        PointF desPoint2;
        public PointF DestPoint2 { get => desPoint2; set => desPoint2 = value; }

        public EnemyPlane_TouhouBig02(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            // 继承自EnemyPlane_TouhouBig
            HealthPoint = 1100;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == 200)
            {
                Velocity = 2;
                DestPoint = DestPoint2;
            }
        }

        public override void Shoot()
        {
            // The ring grows with difficulty: value 0 gives 3 bullets 120° apart, and value 3
            // gives 6 bullets 60° apart.
            int k1 = (int)Difficulty + 3;
            int r = 20;
            if (Time == 120)
            {
                PointF p;
                double theta = GetDirection(MyPlane);
                // ColorType picks the colour index, e.g. ColorType 2 gives 11. The index is used
                // both in the texture name and as the colour byte.
                byte color = (byte)(ColorType * 4 + 3);
                for (int i = 0; i < k1; i++)
                {
                    // Bullets start r = 20 units out along their own heading.
                    p = new PointF((float)(OriginalPosition.X + r * Math.Cos(theta)), (float)(OriginalPosition.Y + r * Math.Sin(theta)));
                    Bullet_Touhou_01_04 bullet = new Bullet_Touhou_01_04(StageData, "bullet2_" + color.ToString(), p, 1.5f, theta, color);
                    bullet.Region = 3;
                    bullet.SubBulletName = "bullet4_";
                    theta += 2 * Math.PI / k1;
                }
                StageData.SoundPlay("se_tan00a.wav");
            }
        }
    }
}
