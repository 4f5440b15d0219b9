namespace Shooting
{
    /// <summary>
    /// Stage 2 scenery for Environment02: one strip from Y 0 to 6000 under the whole flight, the
    /// loop within Y 2200..3500 and the run past 4600 while the boss fights.
    /// </summary>
    class BackgroundGroup02
    {
        public BackgroundGroup02(StageDataPackage StageData)
        {
            new BackgroundTouhouStage02_3D(StageData);
        }
    }
}
