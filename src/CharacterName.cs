/*
 * Holds one texture at a fixed spot and leaves drawing to BaseStoryItem.Show, gated by Enabled.
 */
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// BOSS名牌，在右边人物的脚下。Enabled为false时不显示。
    /// </summary>
    internal class CharacterName : BaseStoryItem
    {
        public CharacterName(StageDataPackage StageData, string textureName)
            : base(StageData)
        {
            TxtureObject = TextureObjectDictionary[textureName];
            // The plate sits 80 in from the right and 120 up from the bottom in field coordinates.
            // A 384×448 field gives (304, 328).
            OriginalPosition = new PointF(BoundRect.Width - 80, BoundRect.Height - 120);
        }

        public override void Show()
        {
            if (Enabled)
            {
                base.Show();
            }
        }
    }
}
