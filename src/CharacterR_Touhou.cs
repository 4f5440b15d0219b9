/*
 * Reuses the left portrait's fade-in and drawing; only the stand position changes.
 */
namespace Shooting
{
    /// <summary>
    /// 右边人物（BOSS）。TxtureObject2是底层（身体），TxtureObject是表情层。和左边人物一样，只是站在右边。
    /// </summary>
    internal class CharacterR_Touhou : CharacterL_Touhou
    {
        public CharacterR_Touhou(StageDataPackage StageData, string textureName)
            : base(StageData, textureName)
        {
        }

        protected override float StandX(float inset)
        {
            // Measured from the right edge, so the active speaker at inset 100 stands further in
            // than the dimmed one at 80.
            return BoundRect.Right - inset;
        }
    }
}
