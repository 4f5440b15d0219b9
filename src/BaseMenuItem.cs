using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// One entry of a menu. The name is also the texture key.
    /// </summary>
    public class BaseMenuItem : BaseObject
    {
        public string Name { get; private set; }
        public bool Selected { get; set; }
        /// <summary>
        /// Set when the group is being removed: the item fades out.
        /// </summary>
        public bool OnRemove { get; set; }
        /// <summary>
        /// The item blinks while Time is below it.
        /// </summary>
        public int TwinkleTime { get; set; }
        /// <summary>
        /// Frames left to shake.
        /// </summary>
        public int VibrateTime { get; set; }

        public BaseMenuItem(StageDataPackage StageData, string name)
        {
            this.StageData = StageData;
            Name = name;
            TxtureObject = TextureObjectDictionary[name];
            TransparentValue = 0;
        }

        public override void Ctrl()
        {
            TransparentVelocity = OnRemove ? -15 : 15;
            base.Ctrl();
            ColorValue = Selected ? Color.White : Color.Gray;
            // White and gray on a 4-frame cycle after a click.
            if (Time < TwinkleTime && Time % 4 < 2)
            {
                ColorValue = Color.Gray;
            }
            if (VibrateTime > 0)
            {
                VibrateTime--;
            }
        }

        /// <summary>
        /// Slides a fifth of the way to DestPoint each frame.
        /// </summary>
        public override void Move()
        {
            OriginalPosition = new PointF(OriginalPosition.X + (DestPoint.X - OriginalPosition.X) / 5,
                OriginalPosition.Y + (DestPoint.Y - OriginalPosition.Y) / 5);
        }

        public virtual void Select()
        {
            Selected = true;
            VibrateTime = 8;
        }

        public virtual void Click()
        {
            TwinkleTime = Time + 30;
        }

        public override void Show()
        {
            // Positions are in the play field, as in BaseObject.Show.
            PointF p = new PointF(BoundRect.X + OriginalPosition.X, BoundRect.Y + OriginalPosition.Y);
            if (VibrateTime > 0)
            {
                p.X += Ran.Next(-2, 3);
            }
            SpriteMain.Draw2D(TxtureObject, Scale, 0, p, Color.FromArgb(TransparentValue, ColorValue));
        }
    }
}
