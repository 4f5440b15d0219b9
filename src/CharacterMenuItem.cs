/*
 * A character-select menu entry that moves toward one of two points and fades depending on whether
 * it is selected. A selected item goes to DestPoint1 in white and fades in. An unselected item
 * goes to DestPoint2 in gray and fades out. Click starts a twinkle, and OnRemove lowers
 * MaxTransparent on every Ctrl call.
 */
using System.Drawing;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;

namespace Shooting
{
    public class CharacterMenuItem : BaseMenuItem
    {
        private PointF destPoint1;
        private PointF destPoint2;
        public PointF DestPoint1
        {
            get { return destPoint1; }
            set { destPoint1 = value; }
        }
        public PointF DestPoint2
        {
            get { return destPoint2; }
            set { destPoint2 = value; }
        }

        public CharacterMenuItem(StageDataPackage StageData, string textureName)
            : base(StageData, textureName)
        {
            // Object initializers run after the constructor, so destPoint1 still holds its default
            // (0,0) here; Ctrl reassigns DestPoint every frame.
            this.DestPoint = DestPoint1;
        }

        public override void Ctrl()
        {
            if (!this.Enabled)
                return;

            this.Time += 1;
            this.Move();
            this.Velocity += this.Accelerate;
            this.TransparentValue += this.TransparentVelocity;

            // Runs only on the call that brings Time to 1. Select and Click set Time to 1
            // themselves, so the next Ctrl makes it 2 and skips this.
            if (this.Time == 1)
                this.OriginalPosition = DestPoint2;

            if (this.Selected)
            {
                this.ColorValue = Color.White;
                this.TransparentVelocity = 25;
                DestPoint = DestPoint1;
            }
            else
            {
                this.ColorValue = Color.Gray;
                this.TransparentVelocity = -25;
                DestPoint = DestPoint2;
            }
            // After Click, TwinkleTime is 31, so for Time 2 to 30 the color is forced white when
            // Time % 4 is 0 and gray when it is 2, overriding the selection color.
            if (this.Time < this.TwinkleTime)
            {
                if (this.Time % 4 == 0)
                    this.ColorValue = Color.White;
                else if (this.Time % 4 == 2)
                    this.ColorValue = Color.Gray;
            }
            if (!this.OnRemove)
                return;
            this.MaxTransparent -= 15;
        }

        public override void Select()
        {
            this.Time = 1;
            this.Selected = true;
            this.VibrateTime = 0;
            // Clearing TwinkleTime stops any twinkle in progress.
            this.TwinkleTime = 0;
        }

        public override void Click()
        {
            this.Time = 1;
            this.VibrateTime = 0;
            // Time was just set to 1, so TwinkleTime is 31; Selected is left unchanged.
            this.TwinkleTime = this.Time + 30;
        }
    }
}
