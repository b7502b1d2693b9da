using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Galaga.UI.Screens
{
    /// <summary>
    /// Base for the extra options the game over screen can offer, such as upgrading the ship.
    /// </summary>
    public abstract class ExtraOption : MonoBehaviour
    {
        [SerializeField]
        protected UIBaseScreen gameOverScreen;

        protected ServiceReference<UIManager> uiManagerService;

        public virtual bool CanBeDisplayed
        {
            get
            {
                // TODO ExtraOption.CanBeDisplayed: whether the option may be offered now.
                return false;
            }
        }

        protected virtual void OnClickOnButton()
        {
            // TODO ExtraOption.OnClickOnButton: report the used option (analytics UsedExtraOption).
            throw new System.NotImplementedException();
        }
    }
}
