namespace Shooting
{
    /// <summary>
    /// The names are also texture keys.
    /// </summary>
    public enum DifficultLevel
    {
        Easy = 0,
        Normal,
        Hard,
        Lunatic,
        Extra
    }
}
