using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Defeat of the stage-2 boss: the burst of EndBoss_Touhou_Small, then, once the boss has
    /// left (BaseBossTouhou keeps a beaten boss at most 150 frames), the post-fight dialogue for
    /// the chosen plane.
    /// </summary>
    class EndBoss_Touhou02 : EndBoss_Touhou_Small
    {
        public EndBoss_Touhou02(StageDataPackage StageData, PointF OriginalPosition, Color Color1, Color Color2)
            : base(StageData, OriginalPosition, Color1, Color2)
        {
            LifeTime = 180;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == LifeTime)
            {
                if (MyPlane is MyPlane_Aya)
                    new Story_TouhouStage02_02(StageData);
                else
                    new Story_TouhouStage02_02A(StageData);
            }
        }
    }
}
