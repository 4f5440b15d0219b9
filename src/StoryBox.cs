using System.Drawing;
using SlimDX.Direct3D9;

namespace Shooting
{
    /// <summary>
    /// 对话盒：底部的半透明底板和多行文字
    /// </summary>
    internal class StoryBox : BaseStoryItem
    {
        //Text分行用'\n'或"\r\n"
        public string Text { get; set; }

        private SlimDX.Direct3D9.Font font;
        private Rectangle rect;

        public StoryBox(StageDataPackage StageData)
            : base(StageData)
        {
            font = new SlimDX.Direct3D9.Font(StageData.DeviceMain, new System.Drawing.Font("SimSun", 14));
            // The box spans the bottom of the play field, in screen coordinates.
            rect = new Rectangle(BoundRect.X + 16, BoundRect.Bottom - 100, BoundRect.Width - 32, 84);
            Text = "";
        }

        public override void Show()
        {
            // Nothing is drawn until there is text (the music room starts empty).
            if (string.IsNullOrEmpty(Text))
            {
                return;
            }
            TextureObject panel = TextureObjectDictionary["MenuBackground"];
            SpriteMain.Draw2D(panel.TXTure, panel.PosRect, new SizeF(rect.Width + 16, rect.Height + 8), new PointF(8, 4), 0,
                rect.Location, Color.FromArgb(150, Color.Black));
            font.DrawString(SpriteMain.Sprite, Text, rect, DrawTextFormat.Left | DrawTextFormat.WordBreak, Color.White);
        }

        public void Dispose()
        {
            font.Dispose();
        }
    }
}
