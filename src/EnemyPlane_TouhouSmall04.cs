/*
 * Drives a small enemy that brakes to a halt, then drifts off while curving, firing aimed bullet
 * fans. Ctrl sets the acceleration by age and clamps the speed. Shoot emits a fan every 25 ticks
 * for its first 325 ticks, with a size set by difficulty.
 */
using System.Drawing;
using System;

namespace Shooting
{
    /// <summary>
    /// 东方符卡敌机——风卡
    /// </summary>
    class EnemyPlane_TouhouSmall04 : EnemyPlane_TouhouSmall
    {
        public EnemyPlane_TouhouSmall04(StageDataPackage StageData, string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
            HealthPoint = 150;
            SetBackFire();
        }

        public override void Ctrl()
        {
            base.Ctrl();

            // Decelerates for 40 ticks, stops dead at tick 40, then speeds up slowly; the velocity
            // clamp below keeps the speed within 0 to 3.
            if (Time < 40)
            {
                Accelerate = (float)(-0.04);
            }
            else if (Time < 41)
            {
                Accelerate = 0;
                Velocity = 0;
            }
            else
            {
                Accelerate = (float)0.01;
                if (200 < Time && Time < 380)
                {
                    // Turns one degree per tick between ticks 201 and 379; even ColorType turns
                    // one way and odd the other.
                    DirectionDegree += (ColorType % 2 == 0 ? 1 : -1);
                }
            }

            if (Velocity < 0)
            {
                Velocity = 0;
            }
            else if (Velocity > 3)
            {
                Velocity = 3;
            }
        }

        public override void Shoot()
        {
            // The cast applies before the division, so difficulty 3 gives 2 bullets and difficulty
            // 0 gives 0, which the T > 0 test below skips.
            int T = (int)(Difficulty + 1) / 2;//子弹发射数量

            //绘图点和位置
            int L = 10;//位置
            double PA;//射击角
            PointF L1;//绘制点

            int P = ColorType * 4 + 2;//ColorType必须是0~4之间的，ColorType决定了子弹的颜色

            if (Time % 25 == 0 && Time < 325 && T > 0)//每25tick发射
            {
                double PA1 = GetDirection(MyPlane);
                // Centres the fan on the aim with 0.5 spacing, e.g. T = 3 starts at aim - 0.5.
                PA = PA1 - 0.5 * (T - 1) / 2;
                for (int I = 0; I < T; I++)//T为发射数量
                {
                    L1 = new PointF((float)(OriginalPosition.X + L * Math.Cos(PA)), (float)(OriginalPosition.Y + L * Math.Sin(PA)));
                    // Flying direction is weighted 4:1 toward the aim, so T = 3 bullets spawn 0.5
                    // apart but fly at aim - 0.1, aim, aim + 0.1.
                    BaseBullet_Touhou B = new BaseBullet_Touhou(StageData, "bullet4_" + P.ToString(), L1, 2, PA1 * 4 / 5 + PA / 5, (byte)P);
                    B.Region = 2;
                    PA += 0.5;
                }
                StageData.SoundPlay("se_tan00a.wav");
            }
        }
    }
}
