using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Implementation.GameAnalytic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Screens
{
    /// <summary>
    /// Base for the extra options the game over screen can offer, such as upgrading the ship. The
    /// options are siblings in order of priority: when the screen shows, the first one that can be
    /// displayed shows its button, the others hide theirs.
    /// </summary>
    public abstract class ExtraOption : MonoBehaviour, IOnScreenShow
    {
        [SerializeField]
        protected UIBaseScreen gameOverScreen;

        [SerializeField]
        private Button button;

        protected ServiceReference<UIManager> uiManagerService;

        private ServiceReference<GalagaDeltaDnaGameAnalytic> gameAnalyticsService;
        private ServiceReference<GameStateMachine> gameStateMachine;

        public virtual bool CanBeDisplayed
        {
            get { return true; }
        }

        private void Awake()
        {
            button.onClick.AddListener(OnClickOnButton);
        }

        public void OnScreenShow()
        {
            bool display = CanBeDisplayed && !IsPrecededByDisplayableOption();
            button.gameObject.SetActive(display);
            if (display)
            {
                gameAnalyticsService.Reference.DisplayedExtraOption(this);
            }
        }

        private bool IsPrecededByDisplayableOption()
        {
            ExtraOption[] options = transform.parent.GetComponentsInChildren<ExtraOption>();
            for (int i = 0; i < options.Length && options[i] != this; i++)
            {
                if (options[i].CanBeDisplayed)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Taking an option leaves the game over screen, so the run is reset as by the Home button; the
        /// option is reported first, so that the run's completion event includes it.
        /// </summary>
        protected virtual void OnClickOnButton()
        {
            gameAnalyticsService.Reference.UsedExtraOption(this);
            gameStateMachine.Reference.DoTransition<ResetGameTransition>();
        }
    }
}
