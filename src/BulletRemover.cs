/*
 * Clears the field outward from a point. Each tick the radius grows by 20; removable bullets
 * inside it end and are taken off the list, and enemies inside lose 20 health and die once below
 * 0. Starting at 2, the radius is 22 on the first tick and 402 after 20 ticks. Show draws nothing.
 */
using System;
using System.Drawing;

namespace Shooting
{
    public class BulletRemover : BaseEffect
    {
        public BulletRemover(StageDataPackage StageData, PointF OriginalPosition)
            : base(StageData, null, new Point(0, 0), 0f, Math.PI / 2)
        {
            this.OriginalPosition = OriginalPosition;
            LifeTime = 20;
            Region = 2;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            Region += 20;

            // The loop runs backward so that RemoveAt does not shift items that have not been
            // checked yet.
            for (int i = BulletList.Count - 1; i >= 0; i--)
            {
                if (HitCheck(BulletList[i], Region))
                {
                    if (!BulletList[i].UnRemoveable)
                    {
                        BulletList[i].GiveEndEffect();
                        BulletList.RemoveAt(i);
                    }
                }
            }

            for (int i = EnemyPlaneList.Count - 1; i >= 0; i--)
            {
                if (HitCheck(EnemyPlaneList[i], Region))
                {
                    EnemyPlaneList[i].HealthPoint -= 20;
                    if (EnemyPlaneList[i].HealthPoint < 0)
                    {
                        EnemyPlaneList[i].GiveEndEffect();
                        EnemyPlaneList.RemoveAt(i);
                        StageData.SoundPlay("se_enep00.wav");
                    }
                }
            }
        }

        public override void Show()
        {

        }
    }
}
