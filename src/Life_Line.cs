/*
 * Draws the player's remaining lives as a row of icons from one texture. Ctrl refreshes the count
 * from MyPlane before Show draws it.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// A HUD row of 20×20 icons, one per life of the player.
    /// </summary>
    public class Life_Line : BaseObject
    {
        public Life_Line(StageDataPackage StageData, string textureName, PointF OriginalPosition)
        {
            this.StageData = StageData;

            TxtureObject = TextureObjectDictionary[textureName];
            this.OriginalPosition = OriginalPosition;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Show draws the count copied on the last Ctrl, and zero lives draws nothing.
            Life = MyPlane.Life;
        }

        public override void Show()
        {
            SizeF s = new SizeF(20, 20);
            for (int i = 0; i < Life; i++)
            {
                // Icons step 20 px to the right from OriginalPosition; with Life 3 they sit at
                // X+0, X+20 and X+40.
                PointF p0 = new PointF(OriginalPosition.X + i * 20, OriginalPosition.Y);
                SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, s,
                    new PointF(0, 0), 0, p0, Color.FromArgb(TransparentValue, Color.White));
            }
        }
    }
}
