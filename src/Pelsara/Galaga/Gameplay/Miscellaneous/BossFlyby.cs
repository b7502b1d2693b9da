/*
 * Plays a one-off boss flyby animation, with a sound partway through, in one sector. When the
 * sector controller starts the gameplay event at index 1 while SectorNumber is 1, the routine
 * restarts. It shows and plays the animation, waits 42% of the clip, plays the boss sound, waits
 * the remaining 58%, then hides the object. A game reset or a new flyby stops any running routine
 * and hides the object.
 */
using System.Collections;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Gameplay;
using Pelsara.Framework.Routines;
using Pelsara.Galaga.Gameplay.Sector;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Miscellaneous
{
    public class BossFlyby : MonoBehaviour
    {
        private const int FLYBY_IN_SECTOR = 1;
        private const int FLYBY_AT_EVENT_INDEX = 1;
        private const float DELAY_PERCENTAGE = 0.42f;
        /// <summary>
        /// Example: a 2 s clip plays the sound at 0.84 s and hides 1.16 s later, at the clip's end.
        /// </summary>
        private const float REMAINING_PERCENTAGE = 1f - DELAY_PERCENTAGE;

        [SerializeField] private Animation bossAnimation;
        [SerializeField] private AudioContext bossAudio;

        private Routine hideBossRoutine;
        private float audioDelay;
        private float remainingDelay;
        private ServiceReference<GameplayController> gameplayService;
        private ServiceReference<GameStateMachine> gameStateMachine;
        private ServiceReference<IAudioService> audioService;

        private void Awake()
        {
            // Subscriptions made here are removed in OnDestroy.
            gameplayService.Reference.SectorController.OnStartNextGameplayEvent += OnStartNextGameplayEvent;
            gameStateMachine.Reference.GetTransition<ResetGameTransition>().OnStartTransitionEvent += OnResetGame;
            // Stays hidden until a flyby starts.
            bossAnimation.gameObject.SetActive(false);
            audioDelay = bossAnimation.clip.length*DELAY_PERCENTAGE;
            remainingDelay = bossAnimation.clip.length*REMAINING_PERCENTAGE;
        }

        private void OnResetGame()
        {
            ResetBossAnimation();
        }

        private void OnStartNextGameplayEvent(GameplayEvent gameplayEvent, int eventIndex, int eventCount)
        {
            if (gameplayService.Reference.SectorController.SectorNumber != FLYBY_IN_SECTOR)
            {
                return;
            }
            
            if (eventIndex == FLYBY_AT_EVENT_INDEX)
            {
                ResetBossAnimation();
                hideBossRoutine = Routine.Start(ShowBossRoutine());
            }
        }

        private IEnumerator ShowBossRoutine()
        {
            this.bossAnimation.gameObject.SetActive(true);
            bossAnimation.Play();

            yield return new WaitForSeconds(this.audioDelay);

            this.audioService.Reference.PlaySound(this.bossAudio,0);

            yield return new WaitForSeconds(this.remainingDelay);

            this.bossAnimation.gameObject.SetActive(false);
        }

        private void ResetBossAnimation()
        {
            if (hideBossRoutine != null)
            {
                // Stopping the earlier routine keeps it from hiding the object during a newer
                // flyby.
                hideBossRoutine.Stop();
            }
            bossAnimation.gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            if (hideBossRoutine != null)
                hideBossRoutine.Stop();
            gameplayService.Reference.SectorController.OnStartNextGameplayEvent -= OnStartNextGameplayEvent;
            gameStateMachine.Reference.GetTransition<ResetGameTransition>().OnStartTransitionEvent -= OnResetGame;
        }
    }
}
