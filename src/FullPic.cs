using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Boss portrait cut in at a spell card's start: it fades in, slides up and left at Velocity
    /// (default 2) and fades out. Mirrored flips the picture.
    /// </summary>
    class FullPic : BaseEffect
    {
        public FullPic(StageDataPackage StageData, string textureName)
            : base(StageData, textureName, new PointF(StageData.BoundRect.Width * 3 / 4, StageData.BoundRect.Height * 2 / 3), 2f, Math.PI * 5 / 4)
        {
            LifeTime = 100;
            TransparentValue = 0;
            TransparentVelocity = 10;
            MaxTransparent = 200;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == 70)
            {
                TransparentVelocity = -7;
            }
        }
    }
}
