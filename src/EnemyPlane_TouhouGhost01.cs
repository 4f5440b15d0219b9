/*
 * A ghost enemy that fires once, at Time 100, and only above Easy. It fires a line of n bullets
 * aimed at the player, all from the same point but with rising speeds, so they spread out into a
 * column.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class EnemyPlane_TouhouGhost01 : EnemyPlane_TouhouGhost
    {
        public EnemyPlane_TouhouGhost01(StageDataPackage StageData, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, OriginalPosition, Velocity, Direction, ColorType)
        { }

        public override void Shoot()
        {
            if(Time==100)
            {
                if(Difficulty>DifficultLevel.Easy)
                {
                    // n is the difficulty value squared. A value of 2 gives 4 bullets at speeds 1,
                    // 1.25, 1.5 and 1.75.
                    int n = (int)Difficulty * (int)Difficulty;
                    double d = GetDirection(MyPlane);
                    for (int i = 0; i < n; i++)
                    {
                        // The same number is used for the texture suffix and the colour byte. For
                        // example, ColorType 1 gives "bullet2_5" and 5.
                        int c=ColorType*3+2;
                        new Bullet_Touhou_01(StageData, "bullet2_" + c, OriginalPosition, 1f + i * 1f / n, d, (byte)c);
                    }
                    StageData.SoundPlay("se_tan00a.wav");
                }
            }
        }
    }
}
