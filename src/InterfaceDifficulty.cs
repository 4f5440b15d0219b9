/*
 * Shows the current difficulty as a label. Each Ctrl looks up a texture keyed by the name of
 * StageData.Difficulty, and Show draws it at OriginalPosition in white, using TransparentValue as
 * alpha.
 */
namespace Shooting
{
    public class InterfaceDifficulty : BaseInterface
    {
        public InterfaceDifficulty(StageDataPackage StageData, System.Drawing.PointF OriginalPosition)
            : base(StageData, null, OriginalPosition)
        { }
        public override void Ctrl()
        {
            base.Ctrl();
            // A value outside these five cases leaves the previous texture in place.
            switch (StageData.Difficulty)
            {
                case DifficultLevel.Easy:
                    TxtureObject = TextureObjectDictionary["Easy"];
                    break;
                case DifficultLevel.Normal:
                    TxtureObject = TextureObjectDictionary["Normal"];
                    break;
                case DifficultLevel.Hard:
                    TxtureObject = TextureObjectDictionary["Hard"];
                    break;
                case DifficultLevel.Lunatic:
                    TxtureObject = TextureObjectDictionary["Lunatic"];
                    break;
                case DifficultLevel.Extra:
                    TxtureObject = TextureObjectDictionary["Extra"];
                    break;

            }
        }
        public override void Show()
        {
            SpriteMain.Draw2D(TxtureObject, 1.0f, 0.0f, OriginalPosition, System.Drawing.Color.FromArgb(TransparentValue, System.Drawing.Color.White));
        }
    }
}
