/*
 * A black overlay centred on the play area and scaled up 30 times, added to the background list,
 * whose transparency rises from 0 each tick.
 */
using System.Drawing;

namespace Shooting
{
    class BackgroundTransitionOut: BaseObject
    {
        public BackgroundTransitionOut(StageDataPackage StageData,int LifeTime):
            base(StageData, "bullet21_7", new PointF(0,0), 0, 0)
        {
            Background.BackgroundList.Add(this);
            Position = new PointF(StageData.BoundRect.X + StageData.BoundRect.Width / 2, StageData.BoundRect.Y + StageData.BoundRect.Height / 2);
            Scale = 30;
            TransparentValue = 0;
            // The rate is chosen so that the overlay reaches MaxTransparent after LifeTime ticks,
            // for example after 50 ticks for a LifeTime of 50.
            TransparentVelocity = MaxTransparent / LifeTime;
            // Adds 1000 ticks of life beyond the fade, so the overlay stays after reaching full
            // strength.
            this.LifeTime = LifeTime + 1000;
            ColorValue = Color.Black;
        }
    }
}
