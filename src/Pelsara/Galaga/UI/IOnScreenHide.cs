/*
 * Hook for a screen being hidden.
 */
namespace Pelsara.Galaga.UI
{
    public interface IOnScreenHide
    {
        void OnScreenHide();
    }
}
