/*
 * A small enemy that fires a single volley on the frame where Time is 10. Each group is a fan of
 * span + 1 small bullets plus two larger bullets on the same heading at speeds 2 and 1.3. Easy and
 * Normal fire one group toward π/2, and Hard and Lunatic add groups toward π/4 and 3π/4. Both
 * texture names and bullet colors come from ColorType, through two different formulas.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using SlimDX.Windows;

namespace Shooting
{
	internal class EnemyPlane_TouhouSmall08 : EnemyPlane_TouhouSmall
	{
		public EnemyPlane_TouhouSmall08(StageDataPackage StageData, string EnemyName, PointF OriginalPosition, float Velocity, double Direction, byte ColorType)
			: base(StageData, EnemyName, OriginalPosition, Velocity, Direction, ColorType)
		{
		}

        public override void Shoot()
        {
            // Only the call where Time equals 10 fires.
            if (this.Time != 10)
                return;
            int span;
            double D = Math.PI / 2;
            PointF position;
            // Small bullets use ColorType * 4 + 2 and the large ones ColorType * 2 + 1, so
            // ColorType 1 gives 6 and 3.
            byte color = (byte)(this.ColorType * 4 + 2);
            byte bushColor = (byte)(this.ColorType * 2 + 1);
            // span + 1 bullets per fan, so 3, 5, 5 or 7.
            switch (this.Difficulty)
            {
                case DifficultLevel.Easy:
                    span = 2;
                    break;
                case DifficultLevel.Normal:
                    span = 4;
                    break;
                case DifficultLevel.Hard:
                    span = 4;
                    break;
                case DifficultLevel.Lunatic:
                    span = 6;
                    break;
                default:
                    span = 4;
                    break;
            }
            for (int i = 0; i < span + 1; i++)
            {
                // Distance from the middle index; with span 4, i = 0 to 4 gives 2, 1, 0, 1, 2.
                int fromCenter = Math.Abs(i - span / 2);
                // With span 4, x offsets are -10, -5, 0, 5, 10 and speeds 1.8, 1.9, 2, 1.9, 1.8.
                // Heading offsets run from +0.04 to -0.04, so the center leads.
                position = new PointF(this.OriginalPosition.X - (span / 2 - i) * 5, this.OriginalPosition.Y - fromCenter * 2);
                new BaseBullet_Touhou(this.StageData, "bullet4_" + color.ToString(), position, 2f - fromCenter * 0.1f, D - 0.02f * (i - span / 2), color);
            }
            // Same heading but different speeds, so the pair spreads apart along one line; both
            // get Region 8.
            BaseBullet_Touhou B1 = new BaseBullet_Touhou(this.StageData, "bullet21_" + bushColor.ToString(), this.OriginalPosition, 2f, D, bushColor);
            B1.Region = 8;
            BaseBullet_Touhou B1m = new BaseBullet_Touhou(this.StageData, "bullet21_" + bushColor.ToString(), this.OriginalPosition, 1.3f, D, bushColor);
            B1m.Region = 8;
            // Bullet totals per volley are Easy 5, Normal 7, Hard 21 and Lunatic 27.
            if (this.Difficulty >= DifficultLevel.Hard)
            {
                // D is reused, so each extra fan is built around its new heading.
                D = Math.PI / 4;
                for (int i = 0; i < span + 1; i++)
                {
                    int fromCenter = Math.Abs(i - span / 2);
                    position = new PointF(this.OriginalPosition.X - (span / 2 - i) * 5, this.OriginalPosition.Y - fromCenter * 2);
                    new BaseBullet_Touhou(this.StageData, "bullet4_" + color.ToString(), position, 2f - fromCenter * 0.1f, D - 0.02f * (i - span / 2), color);
                }
                BaseBullet_Touhou B2 = new BaseBullet_Touhou(this.StageData, "bullet21_" + bushColor.ToString(), this.OriginalPosition, 2f, D, bushColor);
                B2.Region = 8;
                BaseBullet_Touhou B2m = new BaseBullet_Touhou(this.StageData,
                    "bullet21_" + bushColor.ToString(), this.OriginalPosition, 1.3f, D, bushColor);
                B2m.Region = 8;
                D = Math.PI * 3 / 4;
                for (int i = 0; i < span + 1; i++)
                {
                    int fromCenter = Math.Abs(i - span / 2);
                    position = new PointF(this.OriginalPosition.X - (span / 2 - i) * 5, this.OriginalPosition.Y - fromCenter * 2);
                    new BaseBullet_Touhou(this.StageData, "bullet4_" + color.ToString(), position, 2f - fromCenter * 0.1f, D - 0.02f * (i - span / 2), color);
                }
                BaseBullet_Touhou B3 = new BaseBullet_Touhou(this.StageData, "bullet21_" + bushColor.ToString(), this.OriginalPosition, 2f, D, bushColor);
                B3.Region = 8;
                BaseBullet_Touhou B3m = new BaseBullet_Touhou(this.StageData, "bullet21_" + bushColor.ToString(), this.OriginalPosition, 1.3f, D, bushColor);
                B3m.Region = 8;
            }
            // Played once per volley, after every group is made.
            this.StageData.SoundPlay("se_tan00a.wav");
        }
	}
}
