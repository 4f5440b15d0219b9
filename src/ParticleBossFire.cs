/*
 * A flame particle kept in the background list that stays fixed to the boss position. On each tick
 * after the first it grows longer and wider and fades by MaxTransparent divided by LifeTime. It
 * leaves the background list once OutBoundary reports it outside the field.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    class ParticleBossFire:BaseObject
    {
        public ParticleBossFire(StageDataPackage StageData, string textureName, PointF OriginalPosition, float Velocity, double Direction,int LifeTime)
        {
            this.StageData = StageData;
            this.Velocity = Velocity;
            this.Direction = Direction;
            this.OriginalPosition = OriginalPosition;
            this.LifeTime = LifeTime;
            if (textureName != null)
            {
                TxtureObject = TextureObjectDictionary[textureName];
            }
            Active = true;
            Background.BackgroundList.Add(this);
            ScaleLength = 0.5f;
            ScaleWidth = 0.3f;
            // This is set after Direction, so the heading ends up at 90 degrees plus a random tilt
            // of -4 to 4.
            DirectionDegree = 90 + Ran.Next(-4, 5);
            
        }
        public override void Ctrl()
        {
            base.Ctrl();
            if (Boss != null)
            {
                OriginalPosition = Boss.OriginalPosition;
            }
            if (Time > 0)
            {
                ScaleLength += (float)0.07;
                ScaleWidth += (float)0.03;
                TransparentValue -= MaxTransparent / LifeTime;
            }
            if (OutBoundary())
            {
                Background.BackgroundList.Remove(this);
            }
        }
    }
}
