/*
 * Hook for a screen being shown.
 */
namespace Pelsara.Galaga.UI
{
    public interface IOnScreenShow
    {
        void OnScreenShow();
    }
}
