/*
 * A textured screen element that stays fully transparent until Time passes Delay. After that it
 * draws its texture at OriginalPosition, tinted white, with the current transparency as alpha.
 */
using System.Drawing;

using SlimDX;
using SlimDX.Direct3D9;
using SlimDX.DirectSound;
using SlimDX.Windows;

namespace Shooting
{
    /// <summary>
    /// 基本的なスクロール系画面背景要素のクラス
    /// </summary>
    public class BaseInterface : BaseObject
    {
        public int Delay { get; set; }

        public BaseInterface(StageDataPackage StageData, string textureName, PointF OriginalPosition)
        {
            this.StageData = StageData;

            // A null name leaves TxtureObject unassigned; any other name is looked up in
            // TextureObjectDictionary.
            if (textureName != null)
            {
                this.TxtureObject = TextureObjectDictionary[textureName];
            }
            this.OriginalPosition = OriginalPosition;

            this.TransparentVelocity = 10;
        }

        public BaseInterface()
            : base()
        {
            
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Runs after base.Ctrl, so the zero wins over any value the base step leaves. With
            // Delay 35, the element is invisible up to and including Time 35.
            if (Time <= Delay)
            {
                TransparentValue = 0;
            }
        }
        public override void Show()
        {
            this.SpriteMain.Draw2D(TxtureObject, 1, 0, OriginalPosition, TxtureObject.LeftTop,
                Color.FromArgb(TransparentValue, Color.White));
        }
    }
}
