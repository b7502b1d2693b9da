using UnityEngine;

namespace Pelsara.Galaga.UI.Gameplay
{
    /// <summary>
    /// Pauses and resumes the run, and tells listeners when it does.
    /// </summary>
    public class PauseController : MonoBehaviour
    {
        public delegate void PauseStatusChangedDelegate(PauseController pauseController, bool isPaused);

        public event PauseStatusChangedDelegate OnPauseStatusChangedEvent;

        private void DispatchPauseStatusChanged(bool isPaused)
        {
            if (OnPauseStatusChangedEvent != null)
                OnPauseStatusChangedEvent(this, isPaused);
        }
    }
}
