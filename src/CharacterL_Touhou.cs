using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 左边人物（自机）。TxtureObject2是底层（身体），TxtureObject是表情层。
    /// </summary>
    internal class CharacterL_Touhou : BaseStoryItem
    {
        public TextureObject TxtureObject2 { get; set; }

        public CharacterL_Touhou(StageDataPackage StageData, string textureName)
            : base(StageData)
        {
            TxtureObject = TextureObjectDictionary[textureName];
            // Fades in over the first frames of the scene (BaseObject.Ctrl applies the velocity).
            TransparentValue = 0;
            TransparentVelocity = 15;
        }

        public override void Show()
        {
            // The speaker stands in front; the listener steps back and is dimmed.
            float x = StandX(Active ? 100 : 80);
            Color c = Color.FromArgb(TransparentValue, Active ? Color.White : Color.Gray);
            Draw(TxtureObject2, x, c);
            Draw(TxtureObject, x, c);
        }

        /// <summary>
        /// The x of a portrait standing inset from the field's left edge.
        /// </summary>
        protected virtual float StandX(float inset)
        {
            return BoundRect.X + inset;
        }

        private void Draw(TextureObject t, float x, Color c)
        {
            SizeF s = new SizeF(t.Width * (Mirrored ? -1 : 1), t.Height);
            // The portrait stands on a line just above the bottom of the field.
            SpriteMain.Draw2D(t.TXTure, t.PosRect, s, new PointF(s.Width / 2, s.Height / 2), 0,
                new PointF(x, BoundRect.Bottom - 20 - t.Height / 2f), c);
        }
    }
}
