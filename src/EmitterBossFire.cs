using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Boss aura: flames (ParticleBossFire) in the given colour rise from the boss until Boss is
    /// empty, then the emitter removes itself.
    /// </summary>
    class EmitterBossFire : BaseEffect
    {
        private Color color;

        public EmitterBossFire(StageDataPackage StageData, PointF OriginalPosition, Color color)
            : base(StageData)
        {
            this.OriginalPosition = OriginalPosition;
            this.color = color;
        }

        public override void Ctrl()
        {
            if (Boss == null)
            {
                EffectList.Remove(this);
                return;
            }
            OriginalPosition = Boss.OriginalPosition;
            base.Ctrl();
        }

        public override void Shoot()
        {
            if (Time % 3 == 0)
            {
                ParticleBossFire fire = new ParticleBossFire(StageData, "Effect-0", OriginalPosition, 0, Math.PI / 2, 40);
                fire.ColorValue = color;
            }
        }
    }
}
