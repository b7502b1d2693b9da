/*
 * Abstract base for buying products with real money or in-game credits and for recording what the
 * player owns in the saved player data. A subclass supplies the store side: PurchaseWithMoney,
 * OnPurchaseResult, product lookup and restore. This class handles credit purchases, local grants
 * and ownership checks. A purchase stores its product and completion handler in shared fields that
 * OnPurchaseResult reads later, so only one purchase is tracked at a time. MakeLocalPurchase
 * writes the product status, applies any bundled bonus and saves, then hands back the product's
 * gacha items and raises the status-changed event.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data.Gacha;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.PlayerData;
using UnityEngine;

namespace Pelsara.Implementation.InAppPurchases
{
    public abstract class InAppPurchaseController : MonoBehaviour
    {
        /// <summary>
        /// Raised by MakeLocalPurchase with status true after any non-Free product is granted.
        /// </summary>
        public delegate void InAppPurchaseStatusChangedDelegate(Products.ProductID productID, bool status);
        public event InAppPurchaseStatusChangedDelegate OnInAppProductStatusChangedEvent;

        /// <summary>
        /// Raised when a subclass calls DispatchOnInitProductsEvent after its product data has
        /// loaded.
        /// </summary>
        public delegate void InitProductsDelegate();
        public event InitProductsDelegate OnInitProductsEvent;

        public delegate void InAppCompletedDelegate(bool successful, PaymentTypes paymentType, Products.ProductID id);

        /// <summary>
        /// Product and handler of the purchase in progress. Both are set when a purchase starts and
        /// read when OnPurchaseResult reports it, so a second purchase started before the first
        /// finishes overwrites both.
        /// </summary>
        protected Products.ProductID currentPurchasing;
        protected InAppCompletedDelegate onInAppCompletionHandler;

        protected ServiceReference<IPlayerSaveDataService> playerSaveDataService = new ServiceReference<IPlayerSaveDataService>();

        public abstract void PurchaseWithMoney(Products.ProductID targetProduct, InAppCompletedDelegate onInAppCompletionHandler);
        /// <summary>
        /// Finishes synchronously and needs no store. If the product is not allowed for credits, or
        /// the balance is too low, it logs an error and returns without calling the handler. For
        /// example, a CreditPrice of 500 with 300 credits logs and returns, and the handler never
        /// runs.
        /// </summary>
        public void PurchaseWithCredits(Products.ProductID targetProduct, InAppCompletedDelegate onInAppCompletionHandler)
        {
            var product = GetProduct(targetProduct);
            bool canBePurchased = product.CanBePurchasedWithCredits;
            if (!canBePurchased)
            {
                Debug.LogErrorFormat("Tried to buy '{0}' with credits which is not allowed.", targetProduct);
                return;
            }
            int usedCredits = product.CreditPrice;
            if (!playerSaveDataService.Reference.PlayerSaveData.Credits.HasAmount(usedCredits))
            {
                Debug.LogErrorFormat("Tried to buy '{0}' which cost {1} credits but we only had {2}.", targetProduct, usedCredits, playerSaveDataService.Reference.PlayerSaveData.Credits.Amount);
                return;
            }
            currentPurchasing = targetProduct;
            this.onInAppCompletionHandler = onInAppCompletionHandler;
            // Credits are removed and saved before the result is reported, so the handler already
            // sees the new balance.
            playerSaveDataService.Reference.PlayerSaveData.Credits.RemoveAmount(usedCredits);
            playerSaveDataService.Reference.Save();
            OnPurchaseResult(true, PaymentTypes.Credits, null);
        }

        protected abstract void OnPurchaseResult(bool success, PaymentTypes paymentType, string errorMessage);

        public abstract IAPProductConfig GetProduct(Products.ProductID id);
        
        /// <summary>
        /// Any status other than Unobtained counts, so products bought with money and products
        /// bought with credits both return true.
        /// </summary>
        public bool HasInAppPurchase(Products.ProductID targetInApp)
        {
            return playerSaveDataService.Reference.PlayerSaveData.GetProductStatus(targetInApp) != Products.ProductStatus.Unobtained;
        }

        /// <summary>
        /// True only while the starter pack is unowned and fewer than LimitedOfferTimeInHours hours
        /// have passed since InstallDate, measured in local time. With a 48-hour limit, 30 hours
        /// after install gives true and 50 hours gives false.
        /// </summary>
        public bool IsWelcomePackAvailable()
        {
            DateTime systemDateTimeNow = System.DateTime.Now;
            TimeSpan difference = systemDateTimeNow - playerSaveDataService.Reference.PlayerSaveData.InstallDate;

            if (!this.HasInAppPurchase(Products.ProductID.starter_pack) && difference.TotalHours < configService.Reference.Config.LimitedOfferTimeInHours)
            {
                return true;
            }

            return false;
        }

        public abstract Products.ProductID GetProductByID(string targetProductId);

        /// <summary>
        /// Grants a product by its store id as a money purchase, but only if it is not already
        /// owned. An owned product gets an empty item list, so a supplied callback is answered on
        /// both paths.
        /// </summary>
        public void LocalRestorePurchase(string purchaseID, System.Action<List<GachaItemType>> callback = null)
        {
            Products.ProductID product = GetProductByID(purchaseID);
            if (!HasInAppPurchase(product))
            {
                MakeLocalPurchase(product, PaymentTypes.Money, callback);
            }
            else
            {
                if (callback != null)
                {
                    callback(new List<GachaItemType>());
                }
            }
        }

        public void MakeLocalPurchase(string purchaseID, PaymentTypes paymentTypes, System.Action<List<GachaItemType>> callback = null)
        {
            this.MakeLocalPurchase(GetProductByID(purchaseID), paymentTypes, callback);
        }

        /// <summary>
        /// Money maps to BoughtWithMoney; every other payment type maps to BoughtWithCredits.
        /// </summary>
        public void MakeLocalPurchase(Products.ProductID purchaseID, PaymentTypes paymentType, System.Action<List<GachaItemType>> callback = null)
        {
            if (paymentType == PaymentTypes.Money)
            {
                playerSaveDataService.Reference.PlayerSaveData.SetProductStatus(purchaseID, Products.ProductStatus.BoughtWithMoney);
            }
            else
            {
                playerSaveDataService.Reference.PlayerSaveData.SetProductStatus(purchaseID, Products.ProductStatus.BoughtWithCredits);
            }

            // Bonus grants are applied before the single Save, so the status and the bonus are
            // stored together.
            HandlePurchase(purchaseID);
            playerSaveDataService.Reference.Save();

            // Free is recorded and saved, but it gets no callback and no status event, so a
            // callback passed with Free is never invoked.
            if (purchaseID != Products.ProductID.Free)
            {
                List<GachaItemType> gachaItems = GetProduct(purchaseID).GachaItems;
                if (callback != null)
                {
                    callback.Invoke(gachaItems);
                }

                this.DispatchInAppProductStatusChanged(purchaseID, true);
            }
        }

        /// <summary>
        /// Extra rewards bundled with certain products; all other products get nothing here. The
        /// starter pack adds WelcomePackCoinAmount coins and also marks extra_ship_02 as bought
        /// with money. extra_ship_05 adds coins and warp capsules from config, then sets the
        /// FreeChestReward and FreeChestRewardWarpCapsules gacha quantities to those same amounts.
        /// </summary>
        private void HandlePurchase(Products.ProductID productID)
        {
            switch (productID)
            {
                case Products.ProductID.starter_pack:
                    this.playerSaveDataService.Reference.PlayerSaveData.Coins.AddAmount(this.configService.Reference.Config.WelcomePackCoinAmount);
                    this.playerSaveDataService.Reference.PlayerSaveData.SetProductStatus(Products.ProductID.extra_ship_02, Products.ProductStatus.BoughtWithMoney);
                    break;
                case Products.ProductID.extra_ship_05:
                    int coinsAmount = this.configService.Reference.Config.ChristmasShipCoinAmount;
                    this.playerSaveDataService.Reference.PlayerSaveData.Coins.AddAmount(coinsAmount);
                    this.configService.Reference.Config.GachaItemsConfig.GetGachaConfig(GachaItemType.FreeChestReward).ForceQuantityTo(coinsAmount);
                    int warpsAmount = this.configService.Reference.Config.ChristmasShipCapsuleAmount;
                    this.playerSaveDataService.Reference.PlayerSaveData.WarpCapsules.AddAmount(warpsAmount);
                    this.configService.Reference.Config.GachaItemsConfig.GetGachaConfig(GachaItemType.FreeChestRewardWarpCapsules).ForceQuantityTo(warpsAmount);
                    break;
            }
        }

        public abstract string[] ProductsID { get; }

        ServiceReference<ConfigService> configService = new ServiceReference<ConfigService>();

        public abstract void InitProducts();

        /// <summary>
        /// The null check skips raising the event when nobody has subscribed.
        /// </summary>
        private void DispatchInAppProductStatusChanged(Products.ProductID productID, bool status)
        {
            if (this.OnInAppProductStatusChangedEvent != null)
            {
                this.OnInAppProductStatusChangedEvent(productID, status);
            }
        }

        protected void DispatchOnInitProductsEvent()
        {
            if (this.OnInitProductsEvent != null)
            {
                this.OnInitProductsEvent();
            }
        }

        public abstract void RestorePurchases(Action<string> callbackRecipes);

        public bool HasPurchasedAnythingWithMoney()
        {
            return this.playerSaveDataService.Reference.PlayerSaveData.HasPurchasedAnythingWithMoney();
        }

        /// <summary>
        /// Checks each id in the derived class's ShipsProductIds list and returns false at the
        /// first one that is not owned.
        /// </summary>
        public bool HasAllShips()
        {
            for (int i = 0; i < InAppPurchaseIosAndroidController.ShipsProductIds.Length; i++)
            {
                if (!this.HasInAppPurchase(InAppPurchaseIosAndroidController.ShipsProductIds[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
