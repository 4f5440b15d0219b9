using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// MyPlane_Aya's shot: a little weaker, and it ends in ParticleEndAyaBullet.
    /// </summary>
    public class MyPlaneBullet_Aya : MyPlaneBullet
    {
        public MyPlaneBullet_Aya(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            Damage = 6;
        }

        public override void GiveEndEffect()
        {
            // Needs the frames "AyaBullet00" to "AyaBullet03".
            new ParticleEndAyaBullet(StageData, "AyaBullet", Position, 1f, Direction);
        }
    }
}
