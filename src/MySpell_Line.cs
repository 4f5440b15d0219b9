/*
 * Shows the player's remaining spell count as a row of 20×20 icons. Ctrl copies MyPlane.Spell into
 * Life each tick, and Show draws one icon per unit at 20-unit steps to the right of
 * OriginalPosition. For example, 3 spells draw icons at x offsets 0, 20 and 40.
 */
using System.Drawing;

namespace Shooting
{
    public class MySpell_Line : Life_Line
    {
        public MySpell_Line(StageDataPackage StageData, string textureName, PointF OriginalPosition)
            : base(StageData, textureName, OriginalPosition) { }
        public override void Ctrl()
        {
            base.Ctrl();
            Life = MyPlane.Spell;
        }
        public override void Show()
        {
            SizeF s = new SizeF(20, 20);
            for (int i = 0; i < Life; i++)
            {
                PointF p0 = new PointF(OriginalPosition.X + i * 20, OriginalPosition.Y);
                SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, s,
                    new PointF(0, 0), 0, p0, Color.FromArgb(TransparentValue, Color.White));
            }
        }
    }

}
