using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.UI.Shop;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;

namespace Pelsara.Galaga.UI.Screens
{
    /// <summary>
    /// Offers a new ship while the player does not have them all; it opens the shop's ships.
    /// </summary>
    public class BuyNewShipExtraOption : ExtraOption
    {
        private ServiceReference<InAppPurchaseController> inAppPurchaseController;

        public override bool CanBeDisplayed
        {
            get { return !inAppPurchaseController.Reference.HasAllShips(); }
        }

        protected override void OnClickOnButton()
        {
            base.OnClickOnButton();
            ShopScreen.ShowShopScreen(ShopCategory.Ships);
        }
    }
}
