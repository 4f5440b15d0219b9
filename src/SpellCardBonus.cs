/*
 * A banner shown for 150 ticks near the top centre. It adds Bonus to the player's score once, when
 * it is constructed. It fades in at 100 per tick, and from Time 100 fades out at 10 per tick.
 */
using System.Drawing;

namespace Shooting
{
    class SpellCardBonus : BaseEffect
    {
        public SpellCardBonus(StageDataPackage StageData, int Bonus)
            : base(StageData)
        {
            LifeTime = 150;
            TxtureObject = TextureObjectDictionary["GetSpellCardBonus"];
            MyPlane.Score += Bonus;
            TransparentVelocity = 100;
            TransparentValue = 0;
            OriginalPosition = new PointF(BoundRect.Width / 2, 120);
            AngleDegree = 90;
        }
        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == 100)
            {
                TransparentVelocity = -10;
            }
        }
    }
}
