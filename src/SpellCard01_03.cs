using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 花符「太阳花风暴」: endless rings of petals from where the card began (Boss01Shoot0X2)
    /// under a spiral storm (four arms on Hard, five on Lunatic) that turns with the music, plus
    /// bending lasers. The card comes only above Normal.
    /// </summary>
    class SpellCard01_03 : BaseSpellCard
    {
        /// <summary>
        /// TimeMain when the boss music began (set by the story), as in SpellCard01_01.
        /// </summary>
        public int TimeStart { get; set; }

        public SpellCard01_03(StageDataPackage StageData)
            : base(StageData)
        { }
        public override void Shoot()
        {
            if (Time == 1)
            {
                new EmitterSaveEnegy3D(StageData, OriginalPosition, Color.Yellow);
                StageData.SoundPlay(@"se_ch02.wav");
            }
            if (Time == 50)
            {
                new Boss01Shoot0X2(StageData);
            }
            if (Time <= 50)
            {
                return;
            }
            // The storm turns one way for 480 frames of the music and the other way for the next
            // 480, so the swing stays on the beat.
            if (Time % 6 == 0)
            {
                OriginalPosition = Boss.OriginalPosition;
                int sign = ((TimeMain - TimeStart) / 480 % 2 == 0) ? 1 : -1;
                DirectionDegree += sign * 7;
                int arms = 2 + (int)Difficulty;
                double d = Direction;
                for (int i = 0; i < arms; i++)
                {
                    new BaseBullet_Touhou(StageData, "bullet4_13", OriginalPosition, 2.5f, d, 13) { Region = 2 };
                    d += 2 * Math.PI / arms;
                }
                StageData.SoundPlay(@"se_tan00a.wav");
            }
            if (Time % 300 == 150)
            {
                new Boss01Shoot0X5(StageData);
            }
        }
    }
}
