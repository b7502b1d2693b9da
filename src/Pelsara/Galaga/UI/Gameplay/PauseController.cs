using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.StateMachine.Game;
using UnityEngine;

namespace Pelsara.Galaga.UI.Gameplay
{
    /// <summary>
    /// Pauses and resumes the run, and tells listeners when it does. A run is paused while the
    /// application is in the background.
    /// </summary>
    public class PauseController : MonoBehaviour
    {
        public delegate void PauseStatusChangedDelegate(PauseController pauseController, bool isPaused);

        public event PauseStatusChangedDelegate OnPauseStatusChangedEvent;

        private ServiceReference<GameStateMachine> gameStateMachine;

        private bool isPaused;

        /// <summary>
        /// Time stops while paused; only a run in play can be paused.
        /// </summary>
        private void OnApplicationPause(bool paused)
        {
            if (paused == isPaused || (paused && !(gameStateMachine.Reference.CurrentState is PlayGameState)))
                return;

            isPaused = paused;
            Time.timeScale = paused ? 0f : 1f;
            DispatchPauseStatusChanged(paused);
        }

        private void DispatchPauseStatusChanged(bool isPaused)
        {
            if (OnPauseStatusChangedEvent != null)
                OnPauseStatusChangedEvent(this, isPaused);
        }
    }
}
