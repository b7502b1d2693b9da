using System;
using System.Collections.Generic;
using System.Globalization;
using Pelsara.Galaga.Data.Gacha;
using Prime31;
using UnityEngine;

namespace Pelsara.Implementation.InAppPurchases
{
    /// <summary>
    /// A shop product: its ID, how it can be paid for, what it gives, and its price: the configured
    /// one until the store sends its own.
    /// </summary>
    [Serializable]
    public class IAPProductConfig
    {
        public Products.ProductID productID;
        public Products.ConsumableType consumableType;
        public bool isOutOfCommision;
        public string currencyCode;

        [SerializeField]
        private bool canBePurchasedWithCredits;

        [SerializeField]
        private bool canBePurchasedWithMoney;

        [SerializeField]
        private int creditPrice;

        [SerializeField]
        private List<GachaItemType> gachaItems = new List<GachaItemType>();

        [SerializeField]
        private decimal currencyAmount;

        public bool CanBePurchasedWithCredits { get { return canBePurchasedWithCredits; } }
        public bool CanBePurchasedWithMoney { get { return canBePurchasedWithMoney; } }
        public int CreditPrice { get { return creditPrice; } }

        /// <summary>
        /// The items the gacha screen shows when the product is bought.
        /// </summary>
        public List<GachaItemType> GachaItems { get { return gachaItems; } }

        /// <summary>
        /// The price in currencyCode, replaced by the store's once it has sent the product.
        /// </summary>
        public decimal CurrencyAmount { get { return currencyAmount; } }

        public void Initialize(IAPProduct product)
        {
            decimal storeAmount;
            if (decimal.TryParse(product.price, NumberStyles.Currency, CultureInfo.InvariantCulture, out storeAmount))
            {
                currencyAmount = storeAmount;
            }
            if (!string.IsNullOrEmpty(product.currencyCode))
            {
                currencyCode = product.currencyCode;
            }
        }
    }
}
