/*
 * Draws a boss health bar whose width is the boss's current health as a share of its maximum. Each
 * Ctrl first fills the shown HP upward in steps before tracking the boss exactly. When no boss
 * exists it fades out, and it dims while the player is near the top edge.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// HP_Line，东方用
    /// </summary>
    public class HP_Line : BaseObject
    {
        #region 属性组
        /// <summary>
        /// Negative or zero values are stored as 0.
        /// </summary>
        public int HP
        {
            get
            {
                return hp;
            }
            set
            {
                if (value > 0)
                {
                    hp = value;
                }
                else
                {
                    hp = 0;
                }
            }
        }

        public int MaxHP
        {
            get;
            set;
        }
        #endregion

        #region 字段组
        private int hp = 0;
        #endregion

        public HP_Line(StageDataPackage StageData, string textureName, PointF OriginalPosition)
        {
            this.StageData = StageData;

            TxtureObject = TextureObjectDictionary[textureName];
            this.OriginalPosition = OriginalPosition;

            // Starts at 1 so the division in Show is valid before a boss supplies its maximum.
            MaxHP = 1;
        }

        #region 方法组
        public override void Ctrl()
        {
            if (Boss == null)
            {
                TransparentValue -= 15;
            }
            else
            {
                base.Ctrl();

                MaxHP = Boss.MaxHP;
                // Fill-up animation: with boss health 1000, HP goes 0, 300, 600, 900, 1200, then
                // snaps to 1000 on the next tick.
                if (HP < Boss.HealthPoint)
                {
                    HP += 300;
                }
                else
                {
                    HP = Boss.HealthPoint;
                }

                // Fades toward a floor of 50 while the player is within 30 pixels of the top so
                // the bar does not hide them.
                if (MyPlane.OriginalPosition.Y < 30)
                {
                    TransparentValue -= 10;
                    if (TransparentValue < 50)
                    { TransparentValue = 50; }
                }
                else
                {
                    TransparentValue += 10;
                }
            }
        }

        public override void Show()
        {
            // Width scales with HP / MaxHP, e.g. a 400-wide texture at 750 of 1500 HP draws 200
            // wide.
            SizeF Sz = new SizeF(TxtureObject.Width * HP / MaxHP, TxtureObject.Height);

            SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, Sz,
                new PointF(0, 0), 0, OriginalPosition, Color.FromArgb(TransparentValue, Color.White));

        }
        #endregion
    }
}
