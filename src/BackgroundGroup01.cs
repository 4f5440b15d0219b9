using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Stage 1 scenery for Environment01, whose camera loops within Y 500..1500 and sees about
    /// 500 ahead: tiles from Y 0 to 3000 cover it.
    /// </summary>
    class BackgroundGroup01
    {
        public BackgroundGroup01(StageDataPackage StageData)
        {
            // The lane: a 4000-wide floor, one tile per 1000 in Y.
            for (int i = 0; i < 3; i++)
            {
                new BackgroundTouhouStage01B_3D(StageData, "Stage01Floor") { OriginalPosition = new PointF(0, 1000 * i), Height = 0 };
            }
            // A thin, slowly drifting haze 40 above it, added after the floor so it is drawn over it.
            for (int i = 0; i < 3; i++)
            {
                new BackgroundTouhouStage01C_3D(StageData, "Stage01Haze") { OriginalPosition = new PointF(0, 1000 * i), Height = 40, TransparentValue = 120 };
            }
        }
    }
}
