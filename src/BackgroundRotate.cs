/*
 * Builds a textured background object at the origin, adds it to the shared background list, and
 * centres its origin with 2.5 scale and slow rotation.
 */
using System.Drawing;

namespace Shooting {
    public class BackgroundRotate:BaseObject {
        public BackgroundRotate(StageDataPackage StageData, string textureName)
            : base(StageData, textureName, new PointF(0, 0))
        { 
            Background.BackgroundList.Add(this);
            OriginalPosition = new PointF(BoundRect.Width / 2, BoundRect.Height / 2);
            Scale = 2.5f;
            AngularVelocityDegree = 0.5f;
        }
    }
}
