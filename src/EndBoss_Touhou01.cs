using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Defeat of the stage-1 boss: the burst of EndBoss_Touhou_Small, then, once the boss has
    /// left (BaseBossTouhou keeps a beaten boss at most 150 frames), the post-fight dialogue for
    /// the chosen plane.
    /// </summary>
    class EndBoss_Touhou01 : EndBoss_Touhou_Small
    {
        public EndBoss_Touhou01(StageDataPackage StageData, PointF OriginalPosition, Color Color1, Color Color2)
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
                    new Story_TouhouStage01_02(StageData);
                else
                    new Story_TouhouStage01_02A(StageData);
            }
        }
    }
}
