using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data.Gacha;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.RewardBox;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Screens
{
    /// <summary>
    /// Opens reward boxes to show the items the player has been given, over the current screen.
    /// </summary>
    public class GachaScreen : UIBaseScreen
    {
        private const string SCREEN_NAME = "GachaScreen";

        [SerializeField]
        private RewardBoxVisual rewardBoxVisual;

        /// <summary>
        /// The shown item: the box opens on it and its text names the item and its quantity.
        /// </summary>
        [SerializeField]
        private Text itemText;

        [SerializeField]
        private Button continueButton;

        private ServiceReference<ConfigService> configService;

        private List<GachaItemType> items = new List<GachaItemType>();
        private int nextItemIndex;
        private Action onClosed;

        /// <summary>
        /// Shows the items one after another; onClosed, if given, runs when the screen closes.
        /// </summary>
        public static void Show(List<GachaItemType> items, Action onClosed)
        {
            var screen = (GachaScreen)ServiceLocator.Instance.GetService<UIManager>().GetScreenByName(SCREEN_NAME);
            screen.Open(items, onClosed);
        }

        private void Open(List<GachaItemType> items, Action onClosed)
        {
            this.items = items ?? new List<GachaItemType>();
            this.onClosed = onClosed;
            nextItemIndex = 0;
            continueButton.onClick.RemoveAllListeners();
            continueButton.onClick.AddListener(OnContinue);
            base.Show();
            rewardBoxVisual.CloseInstantly();
            ShowNextItem();
        }

        private void ShowNextItem()
        {
            if (nextItemIndex >= items.Count)
            {
                Close();
                return;
            }

            GachaConfig gachaConfig = configService.Reference.Config.GachaItemsConfig.GetGachaConfig(items[nextItemIndex++]);
            string itemName = localizationService.Reference.GetString(gachaConfig.NameKey);
            itemText.text = gachaConfig.Quantity > 0 ? itemName + " x" + gachaConfig.Quantity : itemName;

            rewardBoxVisual.SetVisual(gachaConfig.GachaVisual);
            rewardBoxVisual.OpenAndShowItem(itemText.gameObject);
        }

        /// <summary>
        /// The box closes on the shown item before the next one, or the screen, follows.
        /// </summary>
        private void OnContinue()
        {
            rewardBoxVisual.Close(ShowNextItem);
        }

        private void Close()
        {
            base.Hide();
            Action handler = onClosed;
            onClosed = null;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
