using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 渐入的黑幕: the counterpart of TransitionOut, black that clears over 255 frames.
    /// </summary>
    public class TransitionIn : BaseObject
    {
        public TransitionIn(StageDataPackage StageData)
        {
            this.StageData = StageData;

            TxtureObject = TextureObjectDictionary["MenuBackground"];
            OriginalPosition = new PointF(0, 0);
            TransparentValue = 255;
            StageData.InterfaceList.Add(this);
            // Alpha falls by 255 / LifeTime = 1 per tick, from 255 to 0.
            LifeTime = 255;
        }

        public override void Ctrl()
        {
            base.Ctrl();

            TransparentValue -= 255 / LifeTime;
        }

        public override void Show()
        {
            SpriteMain.Draw2D(TxtureObject, 1, 0,
                    OriginalPosition, TxtureObject.LeftTop, Color.FromArgb(TransparentValue, Color.Black));
        }
    }
}
