/*
 * Two window visibility states, Shown and Hidden.
 */
namespace Pelsara.Framework.UserInterface
{
    public enum WindowState
    {
        Shown,
        Hidden
    }
}
