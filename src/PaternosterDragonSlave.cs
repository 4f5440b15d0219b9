/*
 * This stationary effect reveals a texture strip by strip. Each Ctrl sets a 30-row source window
 * whose top row YPos climbs one row per tick, to 0, 27 and 54 in three timed stages, pausing once
 * each target is reached. It then shows a 35-row slice at row 81, and finally grows in scale until
 * its 500-tick lifetime ends.
 */
namespace Shooting
{
    class PaternosterDragonSlave : BaseEffect
    {
        /// <summary>
        /// YPos is the top row of the source window and starts 27 rows above the texture.
        /// </summary>
        private int YPos = -27;
        public PaternosterDragonSlave(StageDataPackage StageData)
            : base(StageData)
        {
            Position = new System.Drawing.PointF((BoundRect.Left + BoundRect.Right) / 2, BoundRect.Top + 200);
            Velocity = 0.0f;
            Direction = System.Math.PI / 2;
            Active = false;
            TxtureObject = TextureObjectDictionary["龙破斩咒文"];
            LifeTime = 500;
        }
        public override void Ctrl()
        {
            base.Ctrl();
            int height = 30;
            if (Time <= 150)
            {
                if (YPos < 0)
                {
                    YPos++;
                }
            }
            else if (Time <= 300)
            {
                if (YPos < 27)
                {
                    YPos++;
                }
            }
            else if (Time <= 400)
            {
                if (YPos < 54)
                {
                    YPos++;
                }
            }
            else if (Time <= 440)
            {
                YPos = 81;
                height = 35;
            }
            else if (Time <= 500)
            {
                // Over ticks 441 to 500, Scale gains up to 60 * 0.04 = 2.4.
                Scale += 0.04f;
                height = 35;
            }
            TxtureObject.PosRect = new System.Drawing.Rectangle(0, YPos, TxtureObject.PosRect.Width, height);
        }
    }
}
