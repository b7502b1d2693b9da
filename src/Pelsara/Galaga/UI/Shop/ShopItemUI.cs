/*
 * Drives one shop entry for a product chosen in the inspector. Initialize looks up the product
 * configuration and wires the money and credit buy buttons. After that, each screen show refreshes
 * the buttons and whether the entry is active. A successful store purchase leads to a local
 * purchase whose gacha items are shown on the gacha screen. Entries sort in descending order of
 * their sorting value.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data.Gacha;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.UI.Screens;
using Pelsara.Galaga.Utility;
using Pelsara.Implementation.GameAnalytic;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Shop
{
    public class ShopItemUI : MonoBehaviour, IComparable, IOnScreenShow, ISortable
    {
        //The Product Configured in Unity
        protected IAPProductConfig productConfig;
        
        [SerializeField]
        private ProductID productID;
        
        [SerializeField]
        private GameObject buyButtonContainer; //The Iapbutton parent gameobject

        [SerializeField]
        private GameObject buyWithCreditsButtonContainer; //The CreditButton parent
        
        [SerializeField]
        private InAppPurchaseButton buyButton;

        [SerializeField]
        private Button buyWithCreditsButton;

        [SerializeField]
        private Text buyWithCreditsCost;
        
        [SerializeField]
        private int sortingValue;

        protected ShopCategoryUI shopCategoryUI;

        protected ServiceReference<InAppPurchaseController> inAppService = new ServiceReference<InAppPurchaseController>();
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService = new ServiceReference<IPlayerSaveDataService>();
        protected ServiceReference<DeltaDnaGameAnalytic> gameAnalyticsService = new ServiceReference<DeltaDnaGameAnalytic>();

        /// <summary>
        /// Set only after InitializeData finishes, so OnScreenShow skips refreshes for entries that
        /// were never initialized.
        /// </summary>
        private bool initialized;

        public ProductID ProductID { get { return productID; } }
        /// <summary>
        /// True only for non-consumable products that the controller reports as owned; any other
        /// consumable type always gives false.
        /// </summary>
        public bool AlreadyBought { get { return inAppService.Reference.HasInAppPurchase(productConfig.productID) && productConfig.consumableType == ConsumableType.NonConsumable; } }

        protected virtual bool availableInShop
        {
            get
            {
                // Non-consumables leave the shop once owned; every other consumable type stays
                // available.
                if (productConfig.consumableType == ConsumableType.NonConsumable)
                {
                    return !AlreadyBought;
                }
                return true;
            }
        }

        public void Initialize(ShopCategoryUI shopCategoryUI)
        {
            productConfig = inAppService.Reference.GetProduct(productID);
            this.shopCategoryUI = shopCategoryUI;
            InitializeData();
            initialized = true;
        }

        public virtual void InitializeData()
        {
            buyButton.InitPurchaseButton(productConfig.productID);
            
            // Listeners are added on every call, so calling InitializeData again would attach a
            // second copy of each handler.
            buyButton.GetButton().onClick.AddListener(OnClickBuy);
            buyWithCreditsButton.onClick.AddListener(OnClickBuyWithCredits);
            buyWithCreditsCost.text = productConfig.CreditPrice.ToString(); 
            
            UpdateButtons();
        }

        public void Refresh()
        {
            UpdateButtons();
            UpdateAvailability();
        }

        public virtual void UpdateButtons()
        {
            buyButtonContainer.SetActive(productConfig.CanBePurchasedWithMoney && !AlreadyBought);
            buyWithCreditsButtonContainer.SetActive(productConfig.CanBePurchasedWithCredits && !AlreadyBought);
            buyButton.Populate();

            PlayerSaveData saveData = playerSaveDataService.Reference.PlayerSaveData;
            
            // Both flags use the same check, so a player with fewer credits than the price gets a
            // disabled button that also stops catching pointer raycasts.
            buyWithCreditsButton.interactable = saveData.Credits.HasAmount(productConfig.CreditPrice);
            buyWithCreditsButton.image.raycastTarget = saveData.Credits.HasAmount(productConfig.CreditPrice);
        }

        private void UpdateAvailability()
        {
            var isavailable = availableInShop;
            // A product out of commission is hidden from players who do not own it; owners keep
            // whatever availableInShop gives.
            if (productConfig.isOutOfCommision && !AlreadyBought)
            {
                isavailable = false;
            }
            gameObject.SetActive(isavailable);
        }

        protected virtual void OnClickBuy()
        {
            RecordDdnaUiEvent("shopPurchaseIap");
            inAppService.Reference.PurchaseWithMoney(productConfig.productID, OnInAppCompletionHandler);
        }

        protected virtual void OnClickBuyWithCredits()
        {
            inAppService.Reference.PurchaseWithCredits(productConfig.productID, OnInAppCompletionHandler);
        }

        protected virtual void OnInAppCompletionHandler(bool successfull, PaymentTypes paymentType, ProductID id)
        {
            if (!successfull)
            {
                return;
            }

            // Only a successful store result reaches the local purchase. UpdateButtons runs here
            // at once and is passed again as the gacha screen's callback.
            inAppService.Reference.MakeLocalPurchase(id, paymentType, OnLocalPurchaseResult);
            UpdateButtons();
        }

        private void OnLocalPurchaseResult(List<GachaItemType> gachaItems)
        {
            GachaScreen.Show(gachaItems, UpdateButtons);
        }

        protected void RecordDdnaUiEvent(string uiName)
        {
            gameAnalyticsService.Reference.RecordUIButtonEvent(uiName, "productID", ProductID.ToString());
        }

        public int CompareTo(object obj)
        {
            // The cast means an argument of any other type throws instead of comparing.
            ISortable other = (ISortable) obj;
            // A higher sorting value compares as smaller, which gives descending order: between
            // values 5 and 10, the 10 entry comes first.
            if (other.SortingValue() > SortingValue())
            {
                return 1;
            }

            if (other.SortingValue() < SortingValue())
            {
                return -1;
            }

            return 0;
        }

        public int SortingValue()
        {
            // Owned entries gain 100, so a bought item with base 3 (103) sorts ahead of an
            // unbought one at 50.
            if (AlreadyBought)
            {
                return sortingValue + 100;
            }

            return sortingValue;
        }

        public void OnScreenShow()
        {
            if (initialized)
            {
                Refresh();
            }
        }
    }
}
