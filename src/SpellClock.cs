/*
 * Counts down a boss's spell time each frame and draws it as seconds, one texture per character,
 * near the top of the play area. Ctrl works out the remaining ticks, picks a colour and warning
 * sound, and fades the display when the player is under it. Show draws using TimeRemaining,
 * ColorValue and TransparentValue as Ctrl last left them.
 */
namespace Shooting
{
    /// <summary>
    /// 一個會往後倒數的時鐘
    /// </summary>
    public class SpellClock : BaseObject
    {
        ///<summary>
        ///禁止負整數，負值直接設為 0
        ///</summary>
        private int timeRemaining;
        /// <summary>
        /// 剩下多長時間
        /// </summary>
        public int TimeRemaining
        {
            get
            {
                return timeRemaining;
            }
            set
            {
                if (value < 0)
                {
                    timeRemaining = 0;
                }
                else
                {
                    timeRemaining = value;
                }
            }
        }

        public SpellClock(StageDataPackage StageData)
        {
            this.StageData = StageData;
            // Horizontally centred in BoundRect at a fixed height of 46.
            OriginalPosition = new System.Drawing.PointF(BoundRect.Left + BoundRect.Width / 2, 46);
        }

        public override void Ctrl()
        {
            // With no boss, base.Ctrl is skipped too, so nothing updates.
            if (Boss == null)
            {
                return;
            }

            base.Ctrl();

            // For example, SpellTime 3600 and Time 3480 leave 120 ticks, shown by Show as 2.00.
            TimeRemaining = Boss.SpellTime - Boss.Time;
            if (TimeRemaining < 0)
            {
                TimeRemaining = 0;
            }

            if (Boss.Life > 0)
            {
                // At 300 ticks or fewer the clock turns red and plays se_timeout2 every 60 ticks;
                // the sound is skipped at 0.
                if (TimeRemaining <= 300)
                {
                    ColorValue = System.Drawing.Color.FromArgb(255, 100, 100);
                    if (0 < TimeRemaining)
                    {
                        if (TimeRemaining % 60 == 0)
                        {
                            StageData.SoundPlay("se_timeout2.wav");
                        }
                    }
                }
                else if (TimeRemaining <= 600)
                {
                    // From 301 to 600 ticks the clock turns pale red and plays se_timeout on each
                    // multiple of 60.
                    ColorValue = System.Drawing.Color.FromArgb(255, 200, 200);
                    if (TimeRemaining % 60 == 0)
                    {
                        StageData.SoundPlay("se_timeout.wav");
                    }
                }
                else
                {
                    ColorValue = System.Drawing.Color.White;
                }
            }

            // While the player is above y 30 and within 60 px of the centre, alpha drops by 10 per
            // call down to 50; otherwise it rises by 10.
            if (MyPlane.OriginalPosition.Y < 30 && MyPlane.OriginalPosition.X < BoundRect.Width / 2 + 60
                                               && MyPlane.OriginalPosition.X > BoundRect.Width / 2 - 60)
            {
                TransparentValue -= 10;
                if (TransparentValue < 50)
                {
                    TransparentValue = 50;
                }
            }
            else
            {
                TransparentValue += 10;
            }
        }

        public override void Show()
        {
            if ((Boss == null) || (Boss.Life <= 0))
            {
                return;
            }

            Scale = 0.8f;

            int ThisMoveY = 3;  // 數字y位置偏移
            int WidthRedeuce = 10;
            int TotalPlas = 0;

            // 字串化後切成 char array 從最後一個檢查起
            char[] TimeClock = (TimeRemaining / 60f).ToString("F2", System.Globalization.CultureInfo.InvariantCulture).ToCharArray();

            // Characters are drawn right to left: 150 ticks gives "2.50", with '0' at X+35, '5' at
            // X+21, '.' at X+5 and '2' at X-12.
            for (int i = TimeClock.Length - 1; i >= 0; i--)
            {
                if (TimeClock[i] == '.')
                {
                    Scale = 1.2f;
                    WidthRedeuce = 9;
                }

                System.Drawing.PointF P = new System.Drawing.PointF(OriginalPosition.X + 35 - (24 - WidthRedeuce) *
                    (TimeClock.Length - 1 - i) + TotalPlas, OriginalPosition.Y - 20 + ThisMoveY);

                // TextureObjectDictionary needs an entry for each digit and for '.'.
                SpriteMain.Draw2D(TextureObjectDictionary[TimeClock[i].ToString()], Scale, 0, P, System.Drawing.Color.FromArgb(TransparentValue, ColorValue));

                // Digits left of the point stay at scale 1.2, 24 px apart, shifted 25 px right and
                // not moved down.
                if (TimeClock[i] == '.')
                {
                    ThisMoveY = 0;
                    WidthRedeuce = 0;
                    TotalPlas = 25;
                }
            }
        }
    }
}
