// Stand-in for DOTween: the component names DG.Tweening in a using line and calls nothing of it.
namespace DG.Tweening
{
    internal static class DOTween
    {
    }
}
