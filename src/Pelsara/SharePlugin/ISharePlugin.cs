/*
 * Declares one share call that takes message text, a subject title and a file path.
 */
namespace Pelsara.SharePlugin {
    public interface ISharePlugin {
        void Share(string messageText, string subjectTitle, string filePath);
    }
}
