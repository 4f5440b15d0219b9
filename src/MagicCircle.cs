using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Turning magic circle under the boss. It lies in Background2.BackgroundList, below the
    /// planes and out of reach of Background2DRemover, and leaves when Boss is empty.
    /// </summary>
    public class MagicCircle : BaseObject
    {
        public MagicCircle(StageDataPackage StageData, string textureName)
            : base(StageData, textureName, StageData.Boss.OriginalPosition)
        {
            Background2.BackgroundList.Add(this);
            AngularVelocityDegree = 2;
            TransparentValue = 160;
        }

        public override void Ctrl()
        {
            if (Boss == null)
            {
                Background2.BackgroundList.Remove(this);
                return;
            }
            base.Ctrl();
            OriginalPosition = Boss.OriginalPosition;
        }
    }
}
