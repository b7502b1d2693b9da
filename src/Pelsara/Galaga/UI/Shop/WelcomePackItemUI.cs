/*
 * Shop entry for the welcome pack that never buys directly: the item button and both buy buttons
 * all open the welcome pack shop screen. It stays listed only while the purchase controller
 * reports the pack as available. After a successful purchase, it selects the extra_ship_02 entry
 * in its category.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Shop
{
    public class WelcomePackItemUI : ShopItemUI
    {
        [SerializeField]
        private Button shopItemButton;

        private ServiceReference<UIManager> uiManagerService = new ServiceReference<UIManager>();

        public override void InitializeData()
        {
            base.InitializeData();
            shopItemButton.onClick.AddListener(OnShopItemButton);
        }

        protected override bool availableInShop
        {
            get
            {
                // The welcome pack check comes first, so a pack that is no longer offered hides
                // even when the base rule would keep it.
                if (!inAppService.Reference.IsWelcomePackAvailable())
                {
                    return false;
                }

                return base.availableInShop;
            }
        }

        protected override void OnInAppCompletionHandler(bool successfull, PaymentTypes paymentType, ProductID id)
        {
            base.OnInAppCompletionHandler(successfull, paymentType, id);
            if (successfull)
            {
                // The cast expects the category's extra_ship_02 entry to be a ShipItemUI; an entry
                // of any other type throws.
                var shipUI = (ShipItemUI)shopCategoryUI.GetShopItemUI(ProductID.extra_ship_02);
                shipUI.SelectShip();
            }
        }

        protected override void OnClickBuy()
        {
            OnShopItemButton();
        }

        protected override void OnClickBuyWithCredits()
        {
            OnShopItemButton();
        }

        private void OnShopItemButton()
        {
            RecordDdnaUiEvent("shopClickIapDetails");
            uiManagerService.Reference.ChangeScreenTo("WelcomePackShopScreen");
        }

        private void OnDestroy()
        {
            shopItemButton.onClick.RemoveAllListeners();
        }
    }
}
