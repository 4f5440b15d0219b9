namespace Shooting
{
    /// <summary>
    /// Ends the stage: waits for the 50-frame fade to black started just before it, shows the
    /// stage-clear bonus, then switches to the next stage.
    /// </summary>
    public class EndStage : BaseEffect
    {
        private string NextState;

        /// <summary>
        /// The flag is false at every call in the scripts and changes nothing.
        /// </summary>
        public EndStage(StageDataPackage StageData, string NextState, bool StageSelect)
            : base(StageData)
        {
            this.NextState = NextState;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // StageClearBonus lives 150 frames, so the switch comes as it fades out.
            if (Time == 50)
            {
                new StageClearBonus(StageData, 1000000);
            }
            else if (Time == 200)
            {
                StageData.StateSwitchData = new StateSwitchDataPackage() { NextState = NextState, NeedInit = true };
            }
        }
    }
}
