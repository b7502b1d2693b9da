/*
 * Window identifiers; Shop is explicitly 3, so value 2 is unused and Popup is 4.
 */
namespace Pelsara.Framework.UserInterface
{
    public enum WindowID
    {
        Main,
        UserHeader,
        Shop = 3,
        Popup
    }
}
