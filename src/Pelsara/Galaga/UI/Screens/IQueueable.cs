/*
 * Queued UI action exposing PerformQueuedAction and a finished event whose handlers receive an
 * IQueueable.
 */
namespace Pelsara.Galaga.UI.Screens
{
    public delegate void OnQueueableFinishedDelegate(IQueueable queueable);

    public interface IQueueable
    {
        event OnQueueableFinishedDelegate OnQueueableFinishedEvent;
        void PerformQueuedAction();
    }
}
