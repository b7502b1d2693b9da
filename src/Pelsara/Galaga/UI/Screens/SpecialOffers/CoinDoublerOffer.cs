/*
 * Home-screen offer for the coin doubler product, shown only while the in-app purchase controller
 * does not report that product as owned.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;
using Pelsara.Galaga.UI.Shop;
namespace Pelsara.Galaga.UI.Screens.SpecialOffers
{
    public class CoinDoublerOffer : SpecialOffer
    {
        protected override ProductID ProductId
        {
            get { return ProductID.coin_doubler; }
        }
        
        private ServiceReference<InAppPurchaseController> InAppPurchaseController = new ServiceReference<InAppPurchaseController>();

        public override bool IsAvailable()
        {
            return !InAppPurchaseController.Reference.HasInAppPurchase(ProductID.coin_doubler);
        }

        protected override void OnButtonClick()
        {
            // The base call records the click analytics event before the shop screen opens and
            // scrolls to its coin category.
            base.OnButtonClick();
            ShopScreen.ShowShopScreen(ShopCategory.Coins);
        }
    }
}
