using System.Collections.Generic;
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

        private List<ShopItemUI> shopItems = new List<ShopItemUI>();

        public ShopCategory ProductCategory { get { return productCategory; } }

        /// <summary>
        /// Initializes the category's items and orders them by their sorting value, highest first,
        /// after the category's other children.
        /// </summary>
        public void Initialize()
        {
            shopItems.Clear();
            shopItems.AddRange(GetComponentsInChildren<ShopItemUI>(true));
            for (int i = 0; i < shopItems.Count; i++)
            {
                shopItems[i].Initialize(this);
            }

            shopItems.Sort();
            for (int i = 0; i < shopItems.Count; i++)
            {
                shopItems[i].transform.SetAsLastSibling();
            }
        }

        public ShopItemUI GetShopItemUI(ProductID id)
        {
            return shopItems.Find(item => item.ProductID == id);
        }
    }
}
