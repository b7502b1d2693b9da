/*
 * Home-screen offer for the extra_ship_06 product; both the availability check and the analytics
 * product ID come from the ProductId override, and a click opens the shop on the ships category.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.UI.Shop;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;

namespace Pelsara.Galaga.UI.Screens.SpecialOffers
{
    public class SkyKidOffer : SpecialOffer
    {
        protected override ProductID ProductId
        {
            get { return ProductID.extra_ship_06; }
        }

        private ServiceReference<InAppPurchaseController> InAppPurchaseController = new ServiceReference<InAppPurchaseController>();
        
        public override bool IsAvailable()
        {
            return !InAppPurchaseController.Reference.HasInAppPurchase(ProductId);
        }

        protected override void OnButtonClick()
        {
            // Records the click analytics event before leaving for the shop screen.
            base.OnButtonClick();
            ShopScreen.ShowShopScreen(ShopCategory.Ships);
        }
    }
}
