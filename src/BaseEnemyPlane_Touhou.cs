/*
 * Fairy-type planes that join EnemyPlaneList through the base constructor and carry a ColorType;
 * on death, GiveEndEffect picks the burst texture and the debris tint from ColorType modulo 4, so
 * any byte maps to one of four colours.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 東方風の敵機（妖精）の基本クラス。ColorType: 0 赤, 1 青, 2 緑, 3 黄。
    /// </summary>
    public class BaseEnemyPlane_Touhou : BaseEnemyPlane
    {
        public byte ColorType { get; set; }

        public BaseEnemyPlane_Touhou(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction)
        {
            this.ColorType = ColorType;
        }

        /// <summary>
        /// Leaves ColorType at 0, so the burst and the debris come out red.
        /// </summary>
        public BaseEnemyPlane_Touhou(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition, float Velocity, double Direction)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction)
        {
        }

        /// <summary>
        /// A burst in the plane's colour and ten pieces of debris, as the sunflowers do.
        /// </summary>
        public override void GiveEndEffect()
        {
            Color[] colors = { Color.Red, Color.CornflowerBlue, Color.Green, Color.Yellow };
            new EndEnemy(StageData, "EndEnemy" + ColorType % 4, Position, 0, 0).Scale = 0.2f;
            for (int i = 0; i < 10; i++)
            {
                // Each piece gets a random speed from 0 to 3.9 and a random direction from 0 to
                // 359/180 π radians.
                Particle3D3 e = new Particle3D3(StageData, "Effect-0", OriginalPosition,
                    Ran.Next(40) / 10f, Ran.Next(360) / 180f * pi, 40);
                e.Angle = Ran.Next(0, 360) * pi / 180f;
                e.AngularVelocity3D = Ran.Next(10, 30) / 100f;
                // Random components from -100 to 99 give each piece its own tumble axis.
                e.RotatingAxis = new SlimDX.Vector3(Ran.Next(-100, 100), Ran.Next(-100, 100), Ran.Next(-100, 100));
                e.ColorValue = colors[ColorType % 4];
                e.MaxTransparent = 200;
            }
        }
    }
}
