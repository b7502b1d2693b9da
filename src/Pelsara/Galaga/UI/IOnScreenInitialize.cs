/*
 * Hook for screen initialization that receives the UIBaseScreen.
 */
namespace Pelsara.Galaga.UI
{
    public interface IOnScreenInitialize
    {
        void OnScreenInitialize(UIBaseScreen baseScreen);
    }
}
