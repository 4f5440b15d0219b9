using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 日符「太阳碎片」: the boss throws rings of sun shards that gather on points around her and
    /// then burst out (Boss01Shoot0X1), with bending lasers from Hard up (Boss01Shoot0X5).
    /// </summary>
    class SpellCard01_02 : BaseSpellCard
    {
        public SpellCard01_02(StageDataPackage StageData)
            : base(StageData)
        { }
        public override void Shoot()
        {
            if (Time == 1)
            {
                new EmitterSaveEnegy3D(StageData, OriginalPosition, Color.Yellow);
                StageData.SoundPlay(@"se_ch02.wav");
            }
            if (Time <= 50)
            {
                return;
            }
            // The volleys follow the boss, since the emitters read her position when made.
            // Easy: every 130 frames; each level 15 sooner.
            int interval = 130 - 15 * (int)Difficulty;
            if (Time % interval == 0)
            {
                new Boss01Shoot0X1(StageData);
            }
            if (Difficulty >= DifficultLevel.Hard && Time % 240 == 120)
            {
                new Boss01Shoot0X5(StageData);
            }
            // Between the volleys, a slow aimed shard every 20 frames.
            if (Time % 20 == 10)
            {
                OriginalPosition = Boss.OriginalPosition;
                new BaseBullet_Touhou(StageData, "bullet21_6", OriginalPosition, 1.5f, GetDirection(MyPlane), 6) { Region = 8 };
                StageData.SoundPlay(@"se_tan02.wav");
            }
        }
    }
}
