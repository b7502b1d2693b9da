/*
 * Window sort layers with spaced values: Background -10, Default 0, Popup 20, Overlay 30,
 * Notification 100.
 */
namespace Pelsara.Framework.UserInterface
{
    public enum WindowLayer
    {
        Background = -10,
        Default = 0,
        Popup = 20,
        Overlay = 30,
        Notification = 100
    }
}
