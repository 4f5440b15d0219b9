namespace Shooting
{
    /// <summary>
    /// Column of a boss's TextureObject[3,4] sheet.
    /// </summary>
    public enum BossPose
    {
        Normal = 0,
        Left1 = 1,
        Left2 = 2,
        Left3 = 3
    }
}
