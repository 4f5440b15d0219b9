// Stand-in for SlimDX: internal helper of the stand-in (no SlimDX counterpart). The game writes
// Windows paths such as ".\BGM\x.wav"; where '\' is not the directory separator and the path as
// given does not exist, the loaders try it with the separators turned.
using System.IO;

namespace SlimDX
{
    internal static class StubPath
    {
        internal static string Resolve(string path)
        {
            if (File.Exists(path) || Path.DirectorySeparatorChar == '\\') return path;
            string turned = path.Replace('\\', Path.DirectorySeparatorChar);
            return File.Exists(turned) ? turned : path;
        }
    }
}
