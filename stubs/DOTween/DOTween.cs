// Stand-in for the DOTween library: the scripts only import its namespace (using DG.Tweening).
namespace DG.Tweening
{
    internal static class DOTween
    {
    }
}
