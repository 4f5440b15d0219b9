namespace Shooting
{
    /// <summary>
    /// Row of a boss's TextureObject[3,4] sheet. Row 2 is the action pose in every TextureCtrl.
    /// </summary>
    public enum BossDirection
    {
        Default = 0,
        Left = 1,
        Right = 2
    }
}
