/*
 * A fire bullet whose base constructor gets no texture. Its key is built from Kind and ColorType
 * the first time Ctrl runs.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 火の弾。画像は"bullet{Kind}_{ColorType}"で、ColorTypeが構築後に決まるので最初のフレームで選ぶ。
    /// </summary>
    public class Bullet_TouhouFire : BaseBullet_Touhou
    {
        private readonly int Kind;

        public Bullet_TouhouFire(StageDataPackage StageData, int Kind, PointF Position, float Velocity, double Direction)
            : base(StageData, null, Position, Velocity, Direction, 0)
        {
            this.Kind = Kind;
        }

        public override void Ctrl()
        {
            // Once the lookup sets TxtureObject, later frames skip it.
            if (TxtureObject == null)
            {
                TxtureObject = TextureObjectDictionary["bullet" + Kind + "_" + ColorType];
            }
            base.Ctrl();
        }
    }
}
