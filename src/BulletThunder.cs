/*
 * A lightning-bolt bullet that starts on a random animation frame, cycles through four textures,
 * and is removed once its Time passes LifeTime. Each frame, Ctrl runs base movement first and then
 * picks the texture for the new Time. HitCheckAll tests only the player plane, using a rectangle
 * laid along Direction, and calls PreMiss on a hit.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using SlimDX.Windows;

namespace Shooting
{
    internal class BulletThunder : BaseBullet
    {
        /// <summary>
        /// Animation frames, picked by Time % 16 / 4, so each texture shows for 4 Time units and
        /// the cycle repeats every 16.
        /// </summary>
        private TextureObject[] txtureObjects;
        public TextureObject[] TxtureObjects
        {
            get { return txtureObjects; }
            set { txtureObjects = value; }
        }
        public BulletThunder(StageDataPackage StageData, PointF Position, float Velocity, double Direction)
            : base(StageData, null, Position, Velocity, Direction)
        {
            this.TxtureObjects = 
                new TextureObject[4] { this.TextureObjectDictionary["890-1"], this.TextureObjectDictionary["891-1"], this.TextureObjectDictionary["892-1"], this.TextureObjectDictionary["905-1"] };
            base.Active = true;
            // A random start Time makes bolts created on the same frame animate out of step; for
            // Time 13, 13 % 16 / 4 is 3, the "905-1" texture.
            this.Time = Ran.Next(16);
            this.TxtureObject = this.TxtureObjects[this.Time % 16 / 4];
            // OutBoundary compares Time, which counts from the random start value, against this
            // limit.
            this.LifeTime = 60;
            // Doubles the bolt length used by HitCheck.
            this.ScaleLength = 2f;
            StageData.SoundPlay("thunder003.WAV");
        }
        public override void Ctrl()
        {
            base.Ctrl();
            this.TxtureObject = this.TxtureObjects[this.Time % 16 / 4];
            if (this.Time > 300)
            {
                this.TransparentValue -= 2;
            }
        }
        public override bool OutBoundary()
        {
            // Strict comparison, so a Time equal to LifeTime is still in play.
            if (this.Time > this.LifeTime)
            {
                return true;
            }
            return false;
        }
        public override bool HitCheck(BaseObject MyPlane)
        {
            // Rotate the player's offset into the bolt's frame. dy becomes the distance along
            // Direction and dx the sideways distance.
            double dx = -base.Position.X + MyPlane.Position.X; //当たり判定の計算
            double dy = -base.Position.Y + MyPlane.Position.Y;
            double angle = Math.Atan2(dy, dx);
            double distance = Math.Sqrt(dx * dx + dy * dy);
            // When the player lies exactly along Direction, Direction - angle is 0, giving dy =
            // distance and dx = 0.
            dy = distance * Math.Cos((float)(base.Direction - angle));
            dx = distance * Math.Sin((float)(base.Direction - angle));
            // The bolt length is Height * ScaleLength. Only its middle 60%, widened by the
            // player's Region, can hit. With Height 64 and ScaleLength 2, the length is 128, so
            // dy must lie between 25.6 - R and 102.4 + R.
            if (Math.Abs(dx) < this.Region * base.Scale + MyPlane.Region && dy > -(double)MyPlane.Region + TxtureObject.Height * base.ScaleLength * 0.2f && dy < TxtureObject.Height * base.ScaleLength + MyPlane.Region - TxtureObject.Height * base.ScaleLength * 0.2f)
            {
                return true;
            }
            return false;
        }
        public override void HitCheckAll()
        {
            // Only the player plane is tested.
            if (this.HitCheck(this.MyPlane))
            {
                this.MyPlane.PreMiss();
            }
        }


    }
}
