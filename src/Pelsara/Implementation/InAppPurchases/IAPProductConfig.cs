using System;
using System.Collections.Generic;
using Pelsara.Galaga.Data.Gacha;
using Prime31;
using UnityEngine;

namespace Pelsara.Implementation.InAppPurchases
{
    /// <summary>
    /// A shop product: its ID, how it can be paid for, what it gives, and its price in the store's
    /// currency once the store has sent it.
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

        private decimal currencyAmount;

        public bool CanBePurchasedWithCredits { get { return canBePurchasedWithCredits; } }
        public bool CanBePurchasedWithMoney { get { return canBePurchasedWithMoney; } }
        public int CreditPrice { get { return creditPrice; } }

        /// <summary>
        /// The items the gacha screen shows when the product is bought.
        /// </summary>
        public List<GachaItemType> GachaItems { get { return gachaItems; } }

        /// <summary>
        /// The price in currencyCode, known once the store has sent the product.
        /// </summary>
        public decimal CurrencyAmount { get { return currencyAmount; } }

        public void Initialize(IAPProduct product)
        {
            // TODO IAPProductConfig.Initialize: take the price and currency from the store's product.
            throw new NotImplementedException();
        }
    }
}
