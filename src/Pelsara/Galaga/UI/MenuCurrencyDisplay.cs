using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.PlayerData;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI
{
    /// <summary>
    /// The player's currencies shown at the top of the menu screens: the coins, kept up to date while
    /// shown, and the button to get more.
    /// </summary>
    public class MenuCurrencyDisplay : MonoBehaviour
    {
        public enum VisibilityType
        {
            Visible,
            VisibleNoCoinButton,
            Hidden
        }

        [SerializeField]
        private Text coinsText = null;

        [SerializeField]
        private GameObject coinButton = null;

        private ServiceReference<IPlayerSaveDataService> playerSaveDataService;

        private void OnEnable()
        {
            playerSaveDataService.Reference.PlayerSaveData.Coins.OnCurrencyChanged += OnCoinsChanged;
            OnCoinsChanged(playerSaveDataService.Reference.PlayerSaveData.Coins.Amount);
        }

        private void OnDisable()
        {
            playerSaveDataService.Reference.PlayerSaveData.Coins.OnCurrencyChanged -= OnCoinsChanged;
        }

        private void OnCoinsChanged(int newAmount)
        {
            coinsText.text = newAmount.ToString();
        }

        public void ChangeVisibility(VisibilityType type)
        {
            gameObject.SetActive(type != VisibilityType.Hidden);
            coinButton.SetActive(type == VisibilityType.Visible);
        }
    }
}
