// Stand-in for SlimDX: the namespaces SlimDX.Multimedia and SlimDX.D3DCompiler, which game files
// import but take nothing from. Each holds one internal, empty class only so that the namespace
// exists; no public names are added (they would risk clashes in files importing several namespaces).
namespace SlimDX.Multimedia
{
    internal static class NamespaceMarker { }
}

namespace SlimDX.D3DCompiler
{
    internal static class NamespaceMarker { }
}
