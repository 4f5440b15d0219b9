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
        private TextureObject[] dp;
        public TextureObject[] TxtureObjects
        {
            get { return dp; }
            set { dp = value; }
        }
        public BulletThunder(StageDataPackage StageData, PointF Position, float Velocity, double Direction)
            : base(StageData, null, Position, Velocity, Direction)
        {
            // Frame index is Time % 16 / 4, so each of the four textures shows for 4 ticks. For
            // example, Time 13 gives 13 / 4 = 3, which is "905-1".
            this.TxtureObjects = 
                new TextureObject[4] { this.TextureObjectDictionary["890-1"], this.TextureObjectDictionary["891-1"], this.TextureObjectDictionary["892-1"], this.TextureObjectDictionary["905-1"] };
            base.Active = true;
            // A random start phase from 0 to 15 keeps bolts spawned together from animating in
            // step.
            this.Time = Ran.Next(16);
            this.TxtureObject = this.TxtureObjects[this.Time % 16 / 4];
            // Removal depends on Time alone, not position. OutBoundary reports true once Time
            // exceeds this value.
            this.LifeTime = 60;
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
            if (this.Time > this.LifeTime)
            {
                return true;
            }
            return false;
        }
        public override bool HitCheck(BaseObject MyPlane)
        {
            // Rotate the player's offset into the bolt's frame. num2 becomes the distance along
            // Direction and num the sideways distance.
            double num = -base.Position.X + MyPlane.Position.X//当たり判定の計算
         ;
            double num2 = -base.Position.Y + MyPlane.Position.Y;
            double num3 = Math.Atan2(num2, num);
            double num4 = Math.Sqrt(num * num + num2 * num2);
            num2 = num4 * Math.Cos((double)((float)(base.Direction - num3)));
            num = num4 * Math.Sin((double)((float)(base.Direction - num3)));
            // The bolt length is Height * ScaleLength. Only its middle 60%, widened by the
            // player's Region, can hit. With Height 64 and ScaleLength 2, the length is 128, so
            // num2 must lie between 25.6 - R and 102.4 + R.
            if (Math.Abs(num) < (double)(this.Region * base.Scale + MyPlane.Region) && num2 > (double)(-(double)MyPlane.Region + TxtureObject.Height * base.ScaleLength * 0.2f) && num2 < (double)(TxtureObject.Height * base.ScaleLength + MyPlane.Region - TxtureObject.Height * base.ScaleLength * 0.2f))
            {
                return true;
            }
            return false;
        }
        public override void HitCheckAll()
        {
            // Only the player's ship is tested.
            if (this.HitCheck(this.MyPlane))
            {
                this.MyPlane.PreMiss();
            }
        }


    }
}
