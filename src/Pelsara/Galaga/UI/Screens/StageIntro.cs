/*
 * Shows a ship overlay that follows the player's on-screen position and waits for a tap, then runs
 * a one-shot callback set through SetStageIntroCallback. The callback fires on the next
 * pointer-down from the input controller. If the pointer is already held when the callback is set,
 * it fires at once.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Input;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Screens
{
    public class StageIntro : MonoBehaviour
    {
        [SerializeField]
        private Image shipOverlay;

        private ServiceReference<GameplayController> gameplayService = new ServiceReference<GameplayController>();
        private ServiceReference<InputController> inputService = new ServiceReference<InputController>();

        private Canvas canvasCache;
        /// <summary>
        /// Cleared after each dispatch, so a later tap with no new callback only hides the overlay.
        /// </summary>
        private Action callback;

        private void Awake()
        {
            canvasCache = GetComponentInParent<Canvas>();
            shipOverlay.enabled = false;
        }

        private void Start()
        {
            // The subscription is made in Start and removed in OnDestroy, so taps arrive for the
            // component's whole lifetime, not only while a callback is pending.
            inputService.Reference.OnPointerDownEvent += OnUserClicked;
        }

        public void SetStageIntroCallback(Action callback)
        {
            this.callback = callback;
            PositionShipOverlay();
            shipOverlay.enabled = true;

            if (inputService.Reference.Pressing)
            {
                DispatchCallback();
            }
        }

        private void OnUserClicked(PointerEventData pointereventdata)
        {
            DispatchCallback();
        }

        private void DispatchCallback()
        {
            shipOverlay.enabled = false;

            if (callback != null)
            {
                callback();
            }
            callback = null;
        }

        private void Update()
        {
            PositionShipOverlay();
        }

        private void PositionShipOverlay()
        {
            shipOverlay.transform.position = UIHelper.WorldPositionToUIPosition(gameplayService.Reference.Player.transform.position, canvasCache);
        }

        private void OnDestroy()
        {
            inputService.Reference.OnPointerDownEvent -= OnUserClicked;
        }
    }
}
