namespace Shooting
{
    public interface IGameState
    {
        StageDataPackage StageData { get; }
        void Init();
        /// <summary>
        /// One frame of the state's logic.
        /// </summary>
        void Ctrl();
        void Show();
    }
}
