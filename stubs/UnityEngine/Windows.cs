// Stand-in for Unity's UnityEngine.Windows namespace, which ViewerScene.cs only imports.
namespace UnityEngine.Windows
{
    internal static class File
    {
    }
}
