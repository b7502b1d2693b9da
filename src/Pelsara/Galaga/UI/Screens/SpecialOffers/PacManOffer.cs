/*
 * Home-screen offer for the extra_ship_04 product, offered until the in-app purchase controller
 * reports it as owned; a click opens the shop on the ships category.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;
using Pelsara.Galaga.UI.Shop;
namespace Pelsara.Galaga.UI.Screens.SpecialOffers
{
    public class PacManOffer : SpecialOffer
    {
        protected override ProductID ProductId
        {
            get { return ProductID.extra_ship_04; }
        }

        private ServiceReference<InAppPurchaseController> InAppPurchaseController = new ServiceReference<InAppPurchaseController>();
        
        public override bool IsAvailable()
        {
            // This checks the enum value directly, not ProductId; both name extra_ship_04, so the
            // two must change together.
            return !InAppPurchaseController.Reference.HasInAppPurchase(ProductID.extra_ship_04);
        }

        protected override void OnButtonClick()
        {
            base.OnButtonClick();
            ShopScreen.ShowShopScreen(ShopCategory.Ships);
        }
    }
}
