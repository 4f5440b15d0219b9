/*
 * Fades a black overlay over the screen from fully transparent toward opaque. It registers itself
 * in the interface list on creation.
 */
using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;
using SlimDX.DirectInput;

namespace Shooting
{
    /// <summary>
    /// 渐出的黑幕
    /// 已完成
    /// </summary>
    public class TransitionOut : BaseObject
    {
        public TransitionOut(StageDataPackage StageData)
        {
            this.StageData = StageData;

            TxtureObject = TextureObjectDictionary["MenuBackground"];
            OriginalPosition = new PointF(0, 0);
            TransparentValue = 0;
            StageData.InterfaceList.Add(this);
            // With LifeTime 255, integer 255 / LifeTime adds 1 to the alpha each tick, reaching
            // 255 after 255 ticks.
            LifeTime = 255;
        }

        public override void Ctrl()
        {
            base.Ctrl();

            TransparentValue += 255 / LifeTime;
        }

        public override void Show()
        {
            // The texture is tinted black, so only its shape and the alpha matter.
            SpriteMain.Draw2D(TxtureObject, 1, 0,
                    OriginalPosition, TxtureObject.LeftTop, Color.FromArgb(TransparentValue, Color.Black));
        }
    }
}
