/*
 * A laser with 500 frames of life that grows in stages and flickers. Over its last 50 frames it
 * fades, and during that time it no longer calls the player's PreMiss.
 */
using System.Drawing;

namespace Shooting
{
    class BulletYukaLaser : BulletLaser
    {
        public BulletYukaLaser(StageDataPackage StageData,
            string textureName, PointF OriginalPosition, float Velocity, double Direction)
            : base(StageData, textureName, OriginalPosition, Velocity, Direction)
        {
            this.OriginalPosition = OriginalPosition;
            ScaleWidth = 0.05f;
            Active = true;
            LifeTime = 500;
            ColorValue = Color.FromArgb(255, 120, 80);
            UnRemoveable = true;
            Angle = 0;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            Region = (int)(TxtureObject.Width / 2f * 0.7f);
            // Length grows first. Width grows by 0.05 per frame only after length has reached its
            // target.
            if (ScaleLength < DesScaleLength)
                ScaleLength += 0.05f;
            else if (ScaleWidth < DesScaleWidth)
                ScaleWidth += 0.05f;
            if (Time < LifeTime - 50)
                TransparentValue = 150 + Ran.Next(40);
            else
                TransparentValue = (LifeTime - Time) * 2 - 20 + Ran.Next(40);        
        }

        public override void HitCheckAll()
        {
            // Hits count only before the fade begins.
            if (HitCheck(MyPlane) && Time < LifeTime - 50)
                MyPlane.PreMiss();
        }
    }
}
