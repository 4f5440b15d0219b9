/*
 * A sprite that starts 50 units below the play area and moves upward at speed 8. From Time 20 to
 * 59 it brakes by 0.2 per tick. From 60 to 167 its velocity is set directly from a sine, so it
 * sways back and forth. After that it accelerates by 0.3 per tick and grows in ScaleLength in
 * proportion to its speed.
 */
namespace Shooting
{
    class EffectDragon:BaseEffect
    {
        public EffectDragon(StageDataPackage StageData)
            : base(StageData)
        {
            TxtureObject = TextureObjectDictionary["595-1"];
            Position = new System.Drawing.PointF((BoundRect.Left + BoundRect.Right) / 2,BoundRect.Bottom + 50);
            Velocity = 8;
            Direction = -System.Math.PI / 2;
            Scale = 2;
            Angle = (float)System.Math.PI;
            Region = 200;
            Active = true;
        }
        public override void Ctrl()
        {
            base.Ctrl();
            if (Time < 20)
            {
            }
            else if (20 <= Time && Time < 60)
            {
                Accelerate = -0.2f;
            }
            else if (60 <= Time && Time < 168)
            {
                // Each tick adds 5°, so the 108 ticks cover 540°, one and a half swings with
                // amplitude 2. The velocity is near zero at both ends of the phase.
                Velocity = -2 * (float)System.Math.Sin((Time - 60) * 5 / 180f *System.Math.PI);
            }
            else
            {
                Accelerate = 0.3f;
                ScaleLength += Velocity / 500f;
            }
        }
    }
}
