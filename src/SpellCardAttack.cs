using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// "Spell Card Attack" banner at a spell card's start: it fades in low in the field, rises
    /// slowly and fades out.
    /// </summary>
    class SpellCardAttack : BaseEffect
    {
        public SpellCardAttack(StageDataPackage StageData)
            : base(StageData, "SpellCardAttack", new PointF(StageData.BoundRect.Width / 2, StageData.BoundRect.Height * 2 / 3), 0.5f, -Math.PI / 2)
        {
            LifeTime = 90;
            TransparentValue = 0;
            TransparentVelocity = 15;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == 60)
            {
                TransparentVelocity = -9;
            }
        }
    }
}
