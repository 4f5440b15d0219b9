namespace Shooting
{
    /// <summary>
    /// Asks Game_Main to switch to the state named NextState after this frame.
    /// </summary>
    public class StateSwitchDataPackage
    {
        public string NextState { get; set; }
        public bool NeedInit { get; set; }
        public StageDataPackage SDPswitch { get; set; }
    }
}
