/*
 * Repeats a 700-tick cycle at the boss position: a red charge effect at 30, a triple laser from
 * beside the boss at 80, and a dash to a top corner at 600. Mirrored switches the firing side each
 * cycle. Unmirrored fires from 20 right and 20 up at 125 degrees; mirrored fires from 20 left at
 * 55 degrees, its mirror image about the vertical.
 */
using System;
using System.Drawing;


namespace Shooting
{
    class SpellCard02_05 : BaseSpellCard
    {
        public SpellCard02_05(StageDataPackage StageData)
            : base(StageData)
        {

        }

        public override void Shoot()
        {
            OriginalPosition = Boss.OriginalPosition;
            if (Time % 700 == 30)
            {
                new EmitterSaveEnegy3D(StageData, OriginalPosition, Color.Red);
                StageData.SoundPlay("se_ch02.wav");
            }            
            if (Time % 700 == 80)
            {
                PointF originalPosition;
                double originalDirection;
                if(!Mirrored)
                {
                    originalPosition = new PointF(OriginalPosition.X + 20, OriginalPosition.Y - 20);
                    originalDirection = Math.PI * 125 / 180;
                }
                else
                {
                    originalPosition = new PointF(OriginalPosition.X - 20, OriginalPosition.Y - 20);
                    originalDirection = Math.PI * 55 / 180;
                }
                // Mirrored flips right after firing, so the corner picked at 600 already follows
                // the next shot's side. After an unmirrored shot the boss goes to (50, 50); after
                // a mirrored one it goes to (Width - 50, 50).
                Mirrored = !Mirrored;
                // The three lasers share origin and direction and differ only in target width.
                BulletYukaLaser me1 = new BulletYukaLaser(StageData, "Master Spark", originalPosition, 0, originalDirection);
                me1.DesScaleWidth = 1.6f;
                me1.DesScaleLength = 3;
                BulletYukaLaser me2 = new BulletYukaLaser(StageData, "Master Spark", originalPosition, 0, originalDirection);
                me2.DesScaleWidth = 2.2f;
                me2.DesScaleLength = 3;
                BulletYukaLaser me3 = new BulletYukaLaser(StageData, "Master Spark", originalPosition, 0, originalDirection);
                me3.DesScaleWidth = 2.6f;
                me3.DesScaleLength = 3;
                StageData.SoundPlay("se_nep00.wav");
                StageData.VibrateStart(450);
            }
            if (Time % 700 == 600)
            {
                if(!Mirrored)
                {
                    Boss.DestPoint = new Point(BoundRect.Width-50, 50);

                    Boss.Velocity = 7;
                }
                else
                {
                    Boss.DestPoint = new Point(50, 50);
                    Boss.Velocity = 7;
                }
            }
        }
    }
}
