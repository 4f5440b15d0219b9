namespace Shooting
{
    /// <summary>
    /// Camera, fog and light of a 3D background. Background3D moves it with Ctrl and sets it on
    /// the device with SetRenderPara before drawing its pieces.
    /// </summary>
    public interface IEnvironment
    {
        void Ctrl();
        void SetRenderPara();
        /// <summary>
        /// Pitch of the view in radians (negative: the camera looks down).
        /// </summary>
        float CameraAngle { get; }
    }
}
