using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// スペルカード背景: a still picture centred on the play field, in Background.BackgroundList,
    /// fading in.
    /// </summary>
    public class BackgroundSC : BaseObject
    {
        public BackgroundSC(StageDataPackage StageData, string textureName)
            : base(StageData, textureName, new PointF(StageData.BoundRect.Width / 2, StageData.BoundRect.Height / 2))
        {
            Background.BackgroundList.Add(this);
            TransparentValue = 0;
            TransparentVelocity = 5;
        }
    }
}
