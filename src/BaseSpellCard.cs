namespace Shooting
{
    /// <summary>
    /// スペルカード: an emitter that starts at the boss and lasts until the BulletRemover2 that
    /// ends the boss's phase clears EnemyPlaneList.
    /// </summary>
    public class BaseSpellCard : BaseBulleEmitter
    {
        public BaseSpellCard(StageDataPackage StageData)
            : base(StageData)
        {
            OriginalPosition = Boss.OriginalPosition;
        }
    }
}
