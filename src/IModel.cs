namespace Shooting
{
    /// <summary>
    /// A 3D model that builds its vertices and draws itself; whoever draws it sets the world
    /// matrix.
    /// </summary>
    public interface IModel
    {
        void SetupVertex();
        void Draw();
    }
}
