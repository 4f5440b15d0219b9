/*
 * A black cover, added to the background list and centred on the stage bounds, that stays opaque
 * for Delay ticks and then fades out over the remaining LifeTime.
 */
using System.Drawing;

namespace Shooting
{
    class BackgroundTransitionIn : BaseObject
    {
        private int delay;

        public int Delay
        {
            get { return this.delay; }
            set { this.delay = value; }
        }

        public BackgroundTransitionIn(StageDataPackage StageData)
            : base(StageData, "bullet21_7", new PointF(0, 0), 0, 0)
        {
            Background.BackgroundList.Add(this);
            Position = new PointF(StageData.BoundRect.X + StageData.BoundRect.Width / 2, StageData.BoundRect.Y + StageData.BoundRect.Height / 2);
            Scale = 30;
            LifeTime = 480;
            Delay = 400;
            TransparentValue = 255;
            ColorValue = Color.Black;
        }

        public override void Ctrl()
        {
            Time += 1;
            // Integer division gives a step of 255 / 80 + 1 = 3 + 1 = 4, so opacity passes zero
            // after 64 of the 80 remaining ticks; LifeTime must stay larger than Delay or the
            // division fails.
            if (Time > Delay)
                TransparentValue -= 255 / (LifeTime - Delay) + 1;
        }
    }
}
