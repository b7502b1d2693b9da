/*
 * Store-backed purchase controller for iOS and Android, built on the Prime31 IAP wrapper. Awake
 * wires up the Google billing events, builds the product-config table from the inspector array,
 * starts the store and requests product data. It then registers itself with the service locator as
 * InAppPurchaseController. PurchaseWithMoney records the pending product and handler, blocks the
 * back button and shows a wait overlay. Store outcomes funnel into OnPurchaseResult, which
 * re-enables the back button and either hides the overlay and calls the handler, or shows a
 * failure popup. Store ids map to the ProductID enum by their position in the platform's id array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Galaga.Data.Gacha;
using Pelsara.Galaga.UI;
using Pelsara.Galaga.UI.Screens;
using Pelsara.Implementation.GameAnalytic;
using Prime31;
using UnityEngine;

namespace Pelsara.Implementation.InAppPurchases
{
    [TweakableClass]
    public class InAppPurchaseIosAndroidController : InAppPurchaseController, IAsyncService
    {
        /// <summary>
        /// Ship products checked by the base class's HasAllShips.
        /// </summary>
        public static readonly Products.ProductID[] ShipsProductIds = new[]
        {
            Products.ProductID.extra_ship_01,
            Products.ProductID.extra_ship_02,
            Products.ProductID.extra_ship_03,
            Products.ProductID.extra_ship_04,
            Products.ProductID.extra_ship_05,
            Products.ProductID.extra_ship_06,
            Products.ProductID.extra_ship_07
        };

        /// <summary>
        /// Order matters here: GetProductByID and PurchaseWithMoney treat position i in this array
        /// as the value (ProductID)i.
        /// </summary>
        private static readonly string[] iOSProductsID =
        {
            "extra_ship_01",
            "extra_ship_02",
            "extra_ship_03",
            "starter_pack",
            "coin_doubler",
            "free",
            "extra_ship_04",
            "extra_ship_05",
            "coin_pack_01a",
            "coin_pack_02a",
            "coin_pack_03a",
            "extra_ship_06",
            "extra_ship_07",
        };

        private static readonly string[] androidProductsID =
        {
            "extra_ship_01",
            "extra_ship_02",
            "extra_ship_03",
            "starter_pack",
            "coin_doubler",
            "free",
            "extra_ship_04",
            "extra_ship_05",
            "coin_pack_01a",
            "coin_pack_02a",
            "coin_pack_03a",
            "extra_ship_06",
            "extra_ship_07",
        };

        /// <summary>
        /// Filled in the inspector; Awake copies the entries into productConfigs, keyed by
        /// productID.
        /// </summary>
        [SerializeField]
        IAPProductConfig[] productConfigsInspector;

        Dictionary<Products.ProductID, IAPProductConfig> productConfigs = new Dictionary<Products.ProductID, IAPProductConfig>();

        /// <summary>
        /// Set at the end of Awake, before the product data response arrives, so being ready does
        /// not mean prices are loaded.
        /// </summary>
        private bool isReady;
        public bool IsServiceReady
        {
            get
            {
                return this.isReady;
            }
        }

        /// <summary>
        /// Set after the first InitProducts response. Later InitProducts calls return without
        /// asking the store again.
        /// </summary>
        private bool initializedProductsFromBackend;
        public bool InitializedProductsFromBackend
        {
            get
            {
                return initializedProductsFromBackend;
            }
        }

        /// <summary>
        /// Compared with the error message in OnPurchaseResult; a failure carrying exactly this
        /// text shows no popup.
        /// </summary>
        const string ERROR_ALREADY_OWNED = "Unable to buy item (response: 7:Item Already Owned)";

        /// <summary>
        /// Returns the Android key passed to IAP.init, choosing between two keys by comparing the
        /// running app's bundle identifier with a fixed value.
        /// </summary>
        public string GetAndroidPublicKey()
        {
            if (Application.bundleIdentifier == "com.example.galagawars")
            {
                return "YOUR_RELEASE_GOOGLE_PLAY_LICENSE_KEY";
            }
            else
            {
                return "YOUR_DEVELOPMENT_GOOGLE_PLAY_LICENSE_KEY";
            }
        }

        /// <summary>
        /// Android gets the Android list; every other platform, the editor included, gets the iOS
        /// list.
        /// </summary>
        public override string[] ProductsID
        {
            get
            {
                if( Application.platform == RuntimePlatform.Android )
                {
                    return InAppPurchaseIosAndroidController.androidProductsID;    
                }
                else
                {
                    return InAppPurchaseIosAndroidController.iOSProductsID;    
                }
            }
        }

        void Awake()
        {
            GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceeded;
            GoogleIABManager.purchaseFailedEvent += AndroidFailedPurchase;
            
            // Dictionary.Add throws if two inspector entries share a productID.
            for (int i = 0; i < productConfigsInspector.Length; i++)
                productConfigs.Add(productConfigsInspector[i].productID, productConfigsInspector[i]);

            IAP.init(GetAndroidPublicKey());
            IAP.requestProductData(iOSProductsID, androidProductsID, OnProductsLoaded);
            
            this.isReady = true;
            ServiceLocator.Instance.ReportInstanceReady<InAppPurchaseController>(this);
        }

        void OnDestroy()
        {
            GoogleIABManager.purchaseFailedEvent -= AndroidFailedPurchase;
            GoogleIABManager.purchaseSucceededEvent -= OnPurchaseSucceeded;
        }

        /// <summary>
        /// Copies store data into the matching configs. Every loaded id other than Free must have
        /// an inspector config, because the dictionary indexer throws on a missing key. Ids not
        /// found in ProductsID map to Free and are skipped with an error.
        /// </summary>
        void OnProductsLoaded(List<IAPProduct> iapProducts)
        {
            for (int i = 0; i < iapProducts.Count; i++)
            {
                IAPProduct iapProduct = iapProducts[i];

                Products.ProductID productID = GetProductByID(iapProduct.productId);
                if (productID == Products.ProductID.Free)
                {
                    Debug.LogError("The default ship " + iapProduct.productId + " was somehow loaded as a purchase.");
                    continue;
                }

                productConfigs[productID].Initialize(iapProduct);
            }
        }

        /// <summary>
        /// Linear search by position. "extra_ship_03" sits at index 2, so it returns (ProductID)2;
        /// an id with no match returns Free.
        /// </summary>
        public override Products.ProductID GetProductByID(string targetProductId)
        {
            for (int i = 0; i < ProductsID.Length; i++)
            {
                if (string.Equals(ProductsID[i], targetProductId))
                    return (Products.ProductID)i;
            }
            return Products.ProductID.Free;
        }

        /// <summary>
        /// Shows a wait overlay and requests product data again. The callback stored here is used
        /// and then cleared in OnRequestProductDataCallback.
        /// </summary>
        public override void RestorePurchases(Action<string> callbackRecipes)
        {
            OverlayPopupScreen.Show("OverlayPopupTitleWait");
            IAP.requestProductData(iOSProductsID, androidProductsID, OnRequestProductDataCallback);
            this.restorePurchasesCallback = callbackRecipes;
        }

        private IEnumerator SimulateRestorePurchaseEnumerator(Action<string> callbackRecipes)
        {
            foreach (string productID in this.ProductsID)
            {
                if (UnityEngine.Random.value >= 0.5f)
                {
                    callbackRecipes.Invoke(productID);
                }

                yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 0.5f));
            }
        }

        private Action<string> restorePurchasesCallback;
        private ServiceReference<UIManager> uiManagerService = new ServiceReference<UIManager>();

        /// <summary>
        /// Ignores the product list it receives and reads IAP.androidPurchasedItems instead,
        /// passing each Purchased item's store id to the restore callback. Afterwards it clears the
        /// callback and hides the overlay.
        /// </summary>
        private void OnRequestProductDataCallback(List<IAPProduct> iapProducts)
        {
            List<GooglePurchase> googlePurchases = IAP.androidPurchasedItems;
            for (int i = 0; i < googlePurchases.Count; i++)
            {
                if (googlePurchases[i].purchaseState == GooglePurchase.GooglePurchaseState.Purchased && restorePurchasesCallback != null)
                {
                    restorePurchasesCallback(googlePurchases[i].productId);
                }
            }

            restorePurchasesCallback = null;
            OverlayPopupScreen.Hide();
        }

        ServiceReference<GalagaDeltaDnaGameAnalytic> gameAnalyticsService = new ServiceReference<GalagaDeltaDnaGameAnalytic>();

        public override void PurchaseWithMoney(Products.ProductID targetProduct, InAppCompletedDelegate onInAppCompletionHandler)
        {
            // The back button blocked here is re-enabled at the start of OnPurchaseResult.
            uiManagerService.Reference.BlockBackButton();

            currentPurchasing = targetProduct;
            this.onInAppCompletionHandler = onInAppCompletionHandler;

            OverlayPopupScreen.Show("OverlayPopupTitleWait");

            // Free never reaches the store; it is reported straight away as a successful money
            // purchase.
            if (targetProduct == Products.ProductID.Free)
            {
                OnPrePurchaseResult(true, ProductsID[(int)targetProduct]);
                return;
            }

            // Needs a config for targetProduct, because the indexer throws otherwise. The
            // consumable type picks the store call, and both store calls report through
            // OnPurchaseResult.
            bool consumable = (productConfigs[targetProduct].consumableType == Products.ConsumableType.Consumable);
            if (consumable)
            {
                IAP.purchaseConsumableProduct(ProductsID[(int)targetProduct], delegate(bool success, string errorMessage)
                {
                    OnPurchaseResult(success, PaymentTypes.Money, errorMessage);
                });
            }
            else
            {
                IAP.purchaseNonconsumableProduct(ProductsID[(int)targetProduct], delegate(bool success, string errorMessage)
                {
                    OnPurchaseResult(success, PaymentTypes.Money, errorMessage);
                });
            }
        }

        /// <summary>
        /// Only records the transaction for analytics. The purchase flow is completed by the store
        /// callbacks in PurchaseWithMoney and by AndroidFailedPurchase.
        /// </summary>
        private void OnPurchaseSucceeded(GooglePurchase googlePurchase)
        {
            if (googlePurchase.purchaseState != GooglePurchase.GooglePurchaseState.Purchased)
            {
                return;
            }

            Products.ProductID productID = GetProductByID(googlePurchase.productId);
            gameAnalyticsService.Reference.RecordTransaction(productID, googlePurchase.originalJson, googlePurchase.signature, googlePurchase.orderId);
        }

        void OnPurchaseFailedEvent(string reason)
        {
            OnPurchaseResult(false, PaymentTypes.Money, reason);
        }

        void OnPurchaseCancelledEvent(string reason)
        {
            OnPurchaseResult(false, PaymentTypes.Money, reason);
        }

        /// <summary>
        /// Response 7 is reported as a success with an empty message, so the handler receives true.
        /// Any other response is a failure carrying the store's message.
        /// </summary>
        void AndroidFailedPurchase(string errorMessage, int response)
        {
            if (response == 7)
            {
                OnPurchaseResult(true, PaymentTypes.Money, string.Empty);
            }
            else
            {
                OnPurchaseResult(false, PaymentTypes.Money, errorMessage);
            }
        }

        /// <summary>
        /// Forwards only successes; a false result is dropped without calling the handler.
        /// </summary>
        void OnPrePurchaseResult(bool success, string errorMessage)
        {
            if (!success)
                return;

            OnPurchaseResult(success, PaymentTypes.Money, errorMessage);
        }

        /// <summary>
        /// Success needs both a true result and Application.genuine, which Unity sets false when it
        /// detects the app was changed after build. A true result from a non-genuine app takes the
        /// failure path. On success the handler gets true with currentPurchasing, the data is
        /// saved, and the handler is cleared so it cannot fire twice.
        /// </summary>
        protected override void OnPurchaseResult(bool success, PaymentTypes paymentType, string errorMessage)
        {
            uiManagerService.Reference.AllowBackButton();

            if (Application.genuine && success != false)
            {
                OverlayPopupScreen.Hide();
                if (onInAppCompletionHandler != null)
                    onInAppCompletionHandler(true, paymentType, currentPurchasing);
                playerSaveDataService.Reference.Save();
                onInAppCompletionHandler = null;
            }
            else if (!string.Equals(errorMessage, ERROR_ALREADY_OWNED))
            {
                OverlayPopupScreen.ShowWithButton("OverlayPopupTitleBuyFailed",
                    delegate
                {
                    InAppFailedHandler(paymentType);
                });
            }
        }

        /// <summary>
        /// Hides the overlay, reports false with the pending product, then clears the handler.
        /// </summary>
        void InAppFailedHandler(PaymentTypes paymentType)
        {
            OverlayPopupScreen.Hide();
            if (onInAppCompletionHandler != null)
                onInAppCompletionHandler(false, paymentType, currentPurchasing);
            onInAppCompletionHandler = null;
        }

        /// <summary>
        /// Returns null for an id with no inspector config instead of throwing.
        /// </summary>
        public override IAPProductConfig GetProduct(Products.ProductID id)
        {
            if (!this.productConfigs.ContainsKey(id))
                return null;
            return productConfigs[id];
        }

        /// <summary>
        /// Skips the request once backend data has loaded. The flag is set only in the callback, so
        /// calls made before the first response each send their own request.
        /// </summary>
        public override void InitProducts()
        {
            if (this.initializedProductsFromBackend)
            {
                return;
            }

            IAP.requestProductData(iOSProductsID, androidProductsID, OnInitProductsCallback);
        }

        /// <summary>
        /// Configs are filled before subscribers hear OnInitProductsEvent, so handlers can already
        /// read the loaded product data.
        /// </summary>
        private void OnInitProductsCallback(List<IAPProduct> iapProducts)
        {
            this.OnProductsLoaded(iapProducts);
            this.DispatchOnInitProductsEvent();
            this.initializedProductsFromBackend = true;
        }
    }
}
