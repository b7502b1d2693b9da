/*
 * A coin pickup that lives for at most 8 seconds. After the base handling it adds its coin amount
 * to the in-game coin currency, doubled when the coin doubler purchase is owned.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;
using Pelsara.Galaga.Metagame.Currency;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Pickups
{
    public class CoinsPickUp : PickUp
    {
        [SerializeField] private int coins = 1;

        private ServiceReference<InGameCoinsController> coinController;
        private ServiceReference<InAppPurchaseController> inAppPurchaseController;

        protected override float MaxLifeTime
        {
            get { return 8; }
        }

        private bool HasCoinDoubler()
        {
            return this.inAppPurchaseController.Reference.HasInAppPurchase(ProductID.coin_doubler);
        }
        protected override void PickedUp()
        {
            base.PickedUp();
            // Example: 3 coins with the doubler owned adds 6.
            int finalCoins = this.coins;
            if (HasCoinDoubler())
            {
                finalCoins *= 2;
            }
            this.coinController.Reference.Currency.AddAmount(finalCoins);
        }
    }
}
