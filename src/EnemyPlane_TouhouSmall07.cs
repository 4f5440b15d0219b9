/*
 * A small fairy that keeps its given heading and fires once at tick 20, a line of bullets at the
 * player; health and items stay at the base's 50 and 1.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 小妖精07：斜めに横切りながら、20フレーム目に自機狙いの一列を一回撃つ（Small08の兄弟）。
    /// </summary>
    class EnemyPlane_TouhouSmall07 : EnemyPlane_TouhouSmall
    {
        public EnemyPlane_TouhouSmall07(StageDataPackage StageData, string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
        {
        }

        public override void Shoot()
        {
            if (Time != 20)
            {
                return;
            }
            // A line of 2 + difficulty bullets on one heading, speeds from 1.5 to just under 2.5.
            int n = 2 + (int)Difficulty;
            int c = ColorType * 4 + 2;
            double d = GetDirection(MyPlane);
            for (int i = 0; i < n; i++)
            {
                // Speed 1.5 + i/n: at difficulty 1, n is 3 and the speeds are 1.5, about 1.83 and
                // about 2.17, so the bullets leave together and string out along one line.
                BaseBullet_Touhou B = new BaseBullet_Touhou(StageData, "bullet4_" + c, OriginalPosition, 1.5f + i * 1f / n, d, (byte)c);
                B.Region = 2;
            }
            StageData.SoundPlay("se_tan00a.wav");
        }
    }
}
