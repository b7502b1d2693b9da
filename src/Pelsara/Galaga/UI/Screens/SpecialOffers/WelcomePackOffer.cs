/*
 * Home-screen offer for the starter_pack product. Its availability comes from the purchase
 * controller's welcome pack check, not from ownership. A click goes to the welcome pack shop
 * screen.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Implementation.GameAnalytic;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;
namespace Pelsara.Galaga.UI.Screens.SpecialOffers
{
    public class WelcomePackOffer : SpecialOffer
    {
        private ServiceReference<DeltaDnaGameAnalytic> gameAnalyticsService = new ServiceReference<DeltaDnaGameAnalytic>();
        private ServiceReference<InAppPurchaseController> InAppPurchaseController = new ServiceReference<InAppPurchaseController>();
        private ServiceReference<UIManager> uiManagerService = new ServiceReference<UIManager>();

        protected override ProductID ProductId
        {
            get { return ProductID.starter_pack; }
        }

        public override bool IsAvailable()
        {
            return InAppPurchaseController.Reference.IsWelcomePackAvailable();
        }

        protected override void OnButtonClick()
        {
            // Two events fire: the base homeSpecialOfferClicked event carrying the product ID,
            // then a separate homeStarterPack button event.
            base.OnButtonClick();
            gameAnalyticsService.Reference.RecordUIButtonEvent("homeStarterPack");
            uiManagerService.Reference.ChangeScreenTo("WelcomePackShopScreen");
        }
    }
}
