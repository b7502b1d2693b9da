/*
 * Rule-level checks of purchasing and offers, made mostly through the InAppPurchaseController and
 * analytics services rather than clicks. Covered are credit costs and their failure outcome, store
 * restores, attribution reports, local grants, the welcome pack window, shop filtering and
 * sorting, rotating offers, notification suppression and UI event JSON. Saves are seeded as JSON,
 * often through ShopScene.InstalledHoursAgo, which writes an installDate that many hours back plus
 * any extra fields. Shared static state in IAP.androidPurchasedItems is restored in a finally
 * block.
 */
using System.Collections.Generic;
using System.Linq;
using DeltaDNA;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data.Gacha;
using Pelsara.Galaga.UI.Screens.SpecialOffers;
using Pelsara.Galaga.UI.Shop;
using Pelsara.Implementation.GameAnalytic;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Shop
{
    [Collection("Engine")]
    public class ShopRuleTests
    {
        [Fact]
        public void ACreditPurchaseTakesNothingWhenShortAndTheCreditsWhenEnoughThenMeetsTheLicenceCheck()
        {
            // 35 credits is enough for extra_ship_01, whose cost shows as 30, but not for
            // extra_ship_02.
            TestScene.LoadMain("{ \"credits\": { \"amount\": 35 } }");
            // A null result after the call means the callback was never invoked, not that it
            // reported failure.
            bool? result = null;
            ShopScene.InApp.PurchaseWithCredits(ProductID.extra_ship_02, (success, payment, id) => result = success);
            Assert.Equal(35, TestScene.SaveData.Credits.Amount);
            Assert.Null(result);

            TestScene.Click("Shop");
            // Click raises InvalidOperationException only when the named button exists but is not
            // interactable, so this proves the extra_ship_02 credits button is shown but disabled.
            Assert.Throws<System.InvalidOperationException>(() => TestScene.Click("Credits_extra_ship_02"));
            TestScene.Click("Credits_extra_ship_01");

            // 35 − 30 leaves 5, so the credits are taken, yet the test expects the failure popup
            // and the product to stay Unobtained.
            Assert.Equal(5, TestScene.SaveData.Credits.Amount);
            Assert.Equal(new[] { "PURCHASE FAILED" }, TestScene.Texts("OverlayPopupTitle"));
            Assert.Equal(ProductStatus.Unobtained, TestScene.SaveData.GetProductStatus(ProductID.extra_ship_01));

            var restored = new List<string>();
            // Restore answers only after a frame; with nothing purchased the list stays empty.
            ShopScene.InApp.RestorePurchases(restored.Add);
            Engine.RunFrame();
            Assert.Empty(restored);
        }

        [Fact]
        public void ARestoreHandsOnWhatTheStoreAnswersLater()
        {
            TestScene.LoadMain();
            var restored = new List<string>();
            // androidPurchasedItems is static, so the finally block clears it even when an
            // assertion fails, keeping the item out of later tests.
            IAP.androidPurchasedItems.Add(new GooglePurchase { productId = "coin_doubler", purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
            try
            {
                ShopScene.InApp.RestorePurchases(restored.Add);
                Assert.Empty(restored);
                // While the store's answer is pending an overlay popup is shown; one frame later
                // the product ids arrive and the popup is gone.
                Assert.True(ShopScene.IsShown("OverlayPopupScreen"));
                Engine.RunFrame();
                Assert.Equal(new[] { "coin_doubler" }, restored);
                Assert.False(ShopScene.IsShown("OverlayPopupScreen"));
            }
            finally
            {
                IAP.androidPurchasedItems.Clear();
            }
        }

        [Fact]
        public void AStorePurchaseIsReportedOnceForAttributionWithItsPriceAndOrder()
        {
            TestScene.LoadMain();
            var analytics = ServiceLocator.Instance.GetService<GalagaDeltaDnaGameAnalytic>();

            string printed = TestScene.Printed(() => analytics.RecordTransaction(ProductID.coin_doubler, "{}", "signature", "order1"));

            // Exactly one trimmed line is expected, so the transaction is printed to attribution
            // once, with its price in USD and the order id.
            Assert.Equal("AppFlyer: purchase coin_doubler 3.99 USD order1", printed.Trim());
        }

        [Fact]
        public void ALocalPurchaseSetsTheStatusByPaymentAndGrantsThePack()
        {
            TestScene.LoadMain();
            List<GachaItemType> granted = null;
            // The first purchase uses the callback form, which hands over the granted gacha items;
            // the second passes none.
            ShopScene.InApp.MakeLocalPurchase(ProductID.extra_ship_01, PaymentTypes.Credits, items => granted = items);
            ShopScene.InApp.MakeLocalPurchase(ProductID.starter_pack, PaymentTypes.Money);

            Assert.Equal(ProductStatus.BoughtWithCredits, TestScene.SaveData.GetProductStatus(ProductID.extra_ship_01));
            Assert.Equal(new[] { GachaItemType.ExtraShip1 }, granted);
            Assert.Equal(ProductStatus.BoughtWithMoney, TestScene.SaveData.GetProductStatus(ProductID.extra_ship_02));
            // The starter pack is expected to mark extra_ship_02 as bought with money and leave
            // the save at 5000 coins.
            Assert.Equal(5000, TestScene.SaveData.Coins.Amount);
            Assert.True(ShopScene.InApp.HasPurchasedAnythingWithMoney());
        }

        [Theory]
        [InlineData(47.9, "", true)]
        [InlineData(48.1, "", false)]
        [InlineData(1, ", \"productStatuses\": [ { \"productID\": \"starter_pack\", \"status\": \"BoughtWithMoney\" } ]", false)]
        public void TheWelcomePackIsAvailableForTheOfferHoursAfterInstallUntilBought(double hours, string more, bool available)
        {
            // For example, hours 47.9 gives an installDate 47.9 hours before now. The three cases
            // put the end of the offer window between 47.9 and 48.1 hours, and show that buying
            // the pack with money hides it even at 1 hour.
            TestScene.LoadMain(ShopScene.InstalledHoursAgo(hours, more));
            Assert.Equal(available, ShopScene.InApp.IsWelcomePackAvailable());
        }

        [Fact]
        public void BoughtAndRetiredItemsLeaveTheShopAndBoughtOnesSortFirst()
        {
            TestScene.LoadMain(ShopScene.InstalledHoursAgo(100, ", \"productStatuses\": [ { \"productID\": \"extra_ship_03\", \"status\": \"BoughtWithCredits\" } ]"));
            TestScene.Click("Shop");

            // At 100 hours the welcome pack is no longer listed, and SHIP 4 is missing from the
            // visible names.
            Assert.Equal(new[] { "SHIP 2", "SHIP 3", "SHIP 5", "SHIP 7", "SHIP 8" }, TestScene.Texts("Name").Take(5));
            // The true argument also returns inactive ship items, which is how the bought
            // extra_ship_03 is still found here and seen to sort ahead of extra_ship_01.
            var ships = ShopScene.UIManager.GetScreenByName("ShopScreen").GetComponentsInChildren<ShipItemUI>(true);
            Assert.Equal(new[] { "extra_ship_03", "extra_ship_01" }, ships.Take(2).Select(ship => ship.name));
            Assert.Equal(170, ships[0].SortingValue());
        }

        [Fact]
        public void RotatingOffersFollowEachOtherSkippingBoughtOnes()
        {
            TestScene.LoadMain(ShopScene.InstalledHoursAgo(100, ", \"productStatuses\": [ { \"productID\": \"extra_ship_04\", \"status\": \"BoughtWithMoney\" } ]"));
            var controller = ShopScene.UIManager.GetScreenByName("Menu").GetComponentInChildren<SpecialOfferController>();
            var shown = new List<string>();
            // Each OnScreenShow may show one offer or none; 40 calls give enough samples to check
            // both the rotation and that empty slots occur.
            for (int i = 0; i < 40; i++)
            {
                controller.OnScreenShow();
                var offer = controller.GetComponentsInChildren<SpecialOffer>().SingleOrDefault();
                if (offer != null)
                    shown.Add(offer.name);
            }

            // The upper bound of 39 requires at least one call to show no offer.
            Assert.InRange(shown.Count, 10, 39);
            Assert.All(shown, name => Assert.Contains(name, new[] { "CoinDoublerOffer", "SkyKidOffer" }));
            // No offer may be shown on two consecutive non-empty calls.
            for (int i = 1; i < shown.Count; i++)
                Assert.NotEqual(shown[i - 1], shown[i]);
        }

        [Fact]
        public void OffersOpenTheShopAtTheirCategory()
        {
            TestScene.LoadMain(ShopScene.InstalledHoursAgo(100));
            var offer = ShopScene.UIManager.GetScreenByName("Menu").GetComponentsInChildren<CoinDoublerOffer>(true)[0];
            offer.Show();
            TestScene.Click("CoinDoublerOffer");

            Assert.True(ShopScene.IsShown("ShopScreen"));
            Assert.Equal(0f, ShopScene.UIManager.GetScreenByName("ShopScreen").GetComponentInChildren<ScrollRect>().verticalNormalizedPosition);
        }

        [Fact]
        public void NotificationsSkipAReadyChestAndAllWhenTurnedOff()
        {
            // Seven hours after install, pausing schedules only request code 4.
            TestScene.LoadMain(ShopScene.InstalledHoursAgo(7));
            Engine.Broadcast("OnApplicationPause", true);
            Assert.Equal(new[] { 4 }, EtceteraAndroid.ScheduledNotifications.Select(n => n.requestCode));

            // With the Notifications preference at 0, the next pause leaves the schedule empty,
            // and the earlier entry does not remain.
            PlayerPrefs.SetInt("Notifications", 0);
            Engine.Broadcast("OnApplicationPause", true);
            Assert.Empty(EtceteraAndroid.ScheduledNotifications);
        }

        [Fact]
        public void UIEventsCarryTheirNameTypeActionAndParameter()
        {
            TestScene.LoadMain();
            var analytic = ServiceLocator.Instance.GetService<DeltaDnaGameAnalytic>();
            Assert.IsType<GalagaDeltaDnaGameAnalytic>(analytic);
            analytic.RecordUIButtonEvent("shopPurchaseIap", "productID", "coin_doubler");
            analytic.RecordUIFlagEvent("upgradeScreenVideoProposed");

            string[] events = ShopScene.UploadedEvents();
            // A flag event also carries UIType button but UIAction flag, and has no extra
            // parameter.
            Assert.Contains("{\"eventName\":\"uiInteraction\",\"eventParams\":{\"UIName\":\"shopPurchaseIap\",\"UIType\":\"button\",\"UIAction\":\"click\",\"productID\":\"coin_doubler\"}}", events);
            Assert.Contains("{\"eventName\":\"uiInteraction\",\"eventParams\":{\"UIName\":\"upgradeScreenVideoProposed\",\"UIType\":\"button\",\"UIAction\":\"flag\"}}", events);
        }
    }
}
