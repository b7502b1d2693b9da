// Part of the Prime31 IAP stand-in: the store, which answers unpaid (no product data, every purchase fails, nothing to restore); it answers for product data on the next frame.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class IAP
    {
        private const string PurchaseFailedMessage = "Unable to buy item (the store stand-in takes no payment)";

        /// <summary>
        /// The purchases the store knows of for this account: none; only a test puts one here.
        /// </summary>
        public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();

        public static void init(string androidPublicKey)
        {
        }

        /// <summary>
        /// Answers on the next frame, as a store answers later: it has no product data.
        /// </summary>
        public static void requestProductData(string[] iosProductIds, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
        {
            UnityEngine.Engine.CallNextFrame(() => completionHandler(new List<IAPProduct>()));
        }

        public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
        {
            completionHandler(false, PurchaseFailedMessage);
        }

        public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler)
        {
            completionHandler(false, PurchaseFailedMessage);
        }
    }
}
