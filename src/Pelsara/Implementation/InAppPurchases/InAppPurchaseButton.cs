/*
 * Shows a shop product's price on its buy button. InitPurchaseButton has to set the product ID
 * before Populate runs. Populate then looks the product up through InAppPurchaseController and
 * writes its amount and currency code into priceText.
 */
using System.Globalization;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Implementation.InAppPurchases
{
    /// <summary>
    /// The buy button of a shop item, showing the product's store price.
    /// </summary>
    public class InAppPurchaseButton : MonoBehaviour
    {
        [SerializeField]
        private Button button;

        [SerializeField]
        private Text priceText;

        private Products.ProductID productID;

        private ServiceReference<InAppPurchaseController> inAppService = new ServiceReference<InAppPurchaseController>();

        public void InitPurchaseButton(Products.ProductID id)
        {
            productID = id;
        }

        public Button GetButton()
        {
            return button;
        }

        public void Populate()
        {
            IAPProductConfig product = inAppService.Reference.GetProduct(productID);
            // Uses two decimals and a period whatever the device culture, so an amount of 4.5 with
            // code USD reads "4.50 USD".
            priceText.text = product.CurrencyAmount.ToString("0.00", CultureInfo.InvariantCulture) + " " + product.currencyCode;
        }
    }
}
