/*
 * Base of the visual effects, which join EffectList when built; each frame an effect runs the
 * shared BaseObject update and then its own Shoot.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 演出効果の基本クラス。生成時にEffectListへ登録される。
    /// </summary>
    public class BaseEffect : BaseObject
    {
        /// <summary>
        /// For effects with no texture: only StageData is set before the effect joins EffectList.
        /// </summary>
        public BaseEffect(StageDataPackage StageData)
        {
            this.StageData = StageData;
            EffectList.Add(this);
        }

        public BaseEffect(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            EffectList.Add(this);
        }

        public override void Ctrl()
        {
            base.Ctrl();
            Shoot();
        }
    }
}
