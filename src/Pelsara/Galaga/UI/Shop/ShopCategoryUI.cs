using Pelsara.Implementation.InAppPurchases.Products;
using UnityEngine;

namespace Pelsara.Galaga.UI.Shop
{
    /// <summary>
    /// One category of the shop and the items it lists.
    /// </summary>
    public class ShopCategoryUI : MonoBehaviour
    {
        [SerializeField]
        private ShopCategory productCategory;

        public ShopCategory ProductCategory { get { return productCategory; } }

        public void Initialize()
        {
            // TODO ShopCategoryUI.Initialize: initialize and sort the category's shop items.
            throw new System.NotImplementedException();
        }

        public ShopItemUI GetShopItemUI(ProductID id)
        {
            // TODO ShopCategoryUI.GetShopItemUI: the category's item for the product.
            throw new System.NotImplementedException();
        }
    }
}
