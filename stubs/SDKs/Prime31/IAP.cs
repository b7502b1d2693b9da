// Part of the Prime31 IAP stand-in: the store, which answers unpaid (no product data, every purchase fails, nothing to restore).
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class IAP
    {
        private const string PurchaseFailedMessage = "Unable to buy item (the store stand-in takes no payment)";

        private static string publicKey;

        /// <summary>
        /// The purchases the store knows of for this account: none.
        /// </summary>
        public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();

        /// <summary>
        /// Test-only: products the store answers with instead of none. Only tests set it.
        /// </summary>
        public static List<IAPProduct> TestProductData { get; set; }

        public static void init(string androidPublicKey)
        {
            publicKey = androidPublicKey;
        }

        /// <summary>
        /// Answers at once with the requested products the store has: none, unless a test gave some.
        /// </summary>
        public static void requestProductData(string[] iosProductIds, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
        {
            List<IAPProduct> products = new List<IAPProduct>();
            if (TestProductData != null)
            {
                for (int i = 0; i < TestProductData.Count; i++)
                {
                    string id = TestProductData[i].productId;
                    if (Array.IndexOf(iosProductIds, id) >= 0 || Array.IndexOf(androidSkus, id) >= 0)
                    {
                        products.Add(TestProductData[i]);
                    }
                }
            }
            completionHandler(products);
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
