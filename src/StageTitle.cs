using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 2D的关卡名（影子）：callers tint it (Black) and cap it (MaxTransparent 180). It sits a few
    /// pixels below and right of StageTitle3D and fades out with it.
    /// </summary>
    class StageTitle : BaseEffect
    {
        public StageTitle(StageDataPackage StageData, string textureName)
            : base(StageData, textureName, new PointF(StageData.BoundRect.Width / 2 + 4, StageData.BoundRect.Height / 3 + 4), 0, 0)
        {
            LifeTime = 220;
            TransparentValue = 0;
            TransparentVelocity = 5;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == LifeTime - 50)
            {
                TransparentVelocity = -5;
            }
        }
    }
}
