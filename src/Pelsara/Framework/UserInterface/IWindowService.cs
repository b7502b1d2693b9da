/*
 * Opens windows by string ID, either one or several at once, closes a window by ID, or closes the
 * last one.
 */
namespace Pelsara.Framework.UserInterface
{
    public interface IWindowService
    {
        void Open(string windowId);

        void Open(params string[] windowIds);

        void Close(string windowId);

        void CloseLast();
    }
}
