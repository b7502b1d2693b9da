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

        private Products.ProductID productID;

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
            // TODO InAppPurchaseButton.Populate: show the product's store price on the button.
            throw new System.NotImplementedException();
        }
    }
}
