// Stand-in for the HOTween library: the scripts only import its namespace (using Holoville.HOTween).
namespace Holoville.HOTween
{
    internal static class HOTween
    {
    }
}
