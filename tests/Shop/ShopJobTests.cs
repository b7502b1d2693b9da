/*
 * End-to-end checks of the shop as a player meets it: listing, failed money purchases, special
 * offers, notification scheduling, analytics uploads, the game-over upgrade path and the gacha
 * reveal. Each test starts from TestScene.LoadMain, which builds a fresh engine, services and
 * temporary working folder, so no state carries between tests. It then drives the UI only through
 * TestScene.Click, which throws for a disabled button and runs one frame afterwards. Analytics are
 * read back with ShopScene.UploadedEvents, which forces an upload and reads analytics.jsonl one
 * JSON object per line.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data.Gacha;
using Pelsara.Galaga.UI.Screens;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Shop
{
    /// <summary>
    /// The shared xUnit collection keeps these tests from running in parallel with the other Engine
    /// tests, because the engine, the service locator and the working directory are process-wide.
    /// </summary>
    [Collection("Engine")]
    public class ShopJobTests
    {
        [Fact]
        public void TheShopListsItsItemsAndAMoneyPurchaseShowsTheBuyFailedPopup()
        {
            TestScene.LoadMain();
            TestScene.Click("Shop");

            // Texts gathers active Text components in hierarchy order, so these arrays also pin
            // the order in which categories and items appear.
            Assert.Equal(new[] { "SHIPS", "COINS" }, TestScene.Texts("CategoryTitle"));
            Assert.Equal(new[] { "WELCOME PACK", "SHIP 2", "SHIP 3", "SHIP 4", "SHIP 5", "SHIP 7", "SHIP 8", "COIN DOUBLER", "PILE OF COINS", "BAG OF COINS", "CHEST OF COINS" },
                TestScene.Texts("Name"));
            // Index 1 is the second Price label; the first Price label is not checked here.
            Assert.Equal("1.99 USD", TestScene.Texts("Price")[1]);
            Assert.Equal("30", TestScene.Texts("CreditCost")[0]);

            // In the test host a money purchase ends at the failure popup, and no in-app purchase
            // is recorded for the product.
            TestScene.Click("Buy_extra_ship_01");
            Assert.Equal(new[] { "PURCHASE FAILED" }, TestScene.Texts("OverlayPopupTitle"));
            Assert.False(ShopScene.InApp.HasInAppPurchase(Pelsara.Implementation.InAppPurchases.Products.ProductID.extra_ship_01));
            TestScene.Click("OverlayPopupButton");
            Assert.False(ShopScene.IsShown("OverlayPopupScreen"));

            TestScene.Click("Menu");
            Assert.True(ShopScene.IsShown("Menu"));
            // Opening the shop is expected to have queued a shopHome UI event by the time the
            // upload is read back.
            Assert.Contains(ShopScene.UploadedEvents(), line => line.Contains("\"UIName\":\"shopHome\""));
        }

        [Fact]
        public void TheWelcomePackOfferShowsFirstAndOpensItsScreen()
        {
            TestScene.LoadMain();
            // With no save file the install is new, so the welcome pack offer is the only one of
            // these two offers on the menu.
            Assert.Single(TestScene.Active<Button>("WelcomePackOffer"));
            Assert.Empty(TestScene.Active<Button>("CoinDoublerOffer"));

            TestScene.Click("WelcomePackOffer");

            Assert.True(ShopScene.IsShown("WelcomePackShopScreen"));
            Assert.Equal("4.99 USD", TestScene.Texts("Price")[0]);
        }

        [Fact]
        public void PauseSchedulesTheNotificationsResumeCancelsThemAndQuitSchedulesThemAgain()
        {
            // The 1000-coin save lets the upgrade click below actually buy something, which
            // affects which notifications get scheduled.
            TestScene.LoadMain("{ \"coins\": { \"amount\": 1000 } }");
            TestScene.Click("Upgrades");
            TestScene.Click("Upgrade");

            // Printed swaps Console.Out only while the broadcast runs, so printed holds just the
            // pause handler's output.
            string printed = TestScene.Printed(() => Engine.Broadcast("OnApplicationPause", true));

            Assert.Contains("Notification: schedule 1 in", printed);
            // After the upgrade, pausing schedules request codes 1, 2 and 4, and resuming clears
            // all of them; quitting schedules three again.
            Assert.Equal(new[] { 1, 2, 4 }, EtceteraAndroid.ScheduledNotifications.Select(n => n.requestCode));
            Engine.Broadcast("OnApplicationPause", false);
            Assert.Empty(EtceteraAndroid.ScheduledNotifications);
            Engine.Broadcast("OnApplicationQuit");
            Assert.Equal(3, EtceteraAndroid.ScheduledNotifications.Count);
            Assert.Contains(ShopScene.UploadedEvents(), line => line.Contains("\"eventName\":\"upgradeShip\""));
        }

        [Fact]
        public void ARunEndedUploadsItsStartAndCompletionAfterTheNewPlayer()
        {
            TestScene.LoadMain();
            TestScene.Click("Shop");
            TestScene.Click("Menu");
            // PlayUntilGameOver first applies the field command, then delivers up to ten hits with
            // three seconds each until GameOver is active.
            ShopScene.PlayUntilGameOver("collect HyperSpaceCoins");
            TestScene.Click("Home");

            string[] events = ShopScene.UploadedEvents();
            // events[0] is the first line in the file, so newPlayer must be uploaded before
            // anything else.
            Assert.Contains("\"eventName\":\"newPlayer\"", events[0]);
            Assert.Contains(events, line => line.Contains("\"UIName\":\"shopHome\""));
            Assert.Contains(events, line => line.Contains("\"eventName\":\"missionStarted\""));
            Assert.Contains(events, line => line.Contains("\"eventName\":\"missionCompleted\"") && line.Contains("\"purchaseShipShown\":\"True\"")
                && line.Contains("\"nbFireratePickup\":0") && line.Contains("\"coinsHyperspace\":1"));
        }

        [Fact]
        public void GameOverOffersTheUpgradeWhenCoinsCoverOneAndItOpensUpgradesAboveMenu()
        {
            TestScene.LoadMain("{ \"coins\": { \"amount\": 1000 } }");
            ShopScene.PlayUntilGameOver();
            // With 1000 coins the game-over screen offers the upgrade rather than a new ship.
            Assert.Empty(TestScene.Active<Button>("BuyNewShip"));

            TestScene.Click("UpgradeShip");

            Assert.True(ShopScene.IsShown("Upgrades"));
            Assert.Contains(ShopScene.UploadedEvents(), line => line.Contains("\"upgradeButtonClicked\":\"True\""));
            // The Escape press needs its own frame before the back navigation takes effect.
            Input.PressKey(KeyCode.Escape);
            Engine.RunFrame();
            Assert.True(ShopScene.IsShown("Menu"));
        }

        [Fact]
        public void TheUpgradesPanelWarnsThatNoVideoIsAvailableAndOpensTheShopAtTheShips()
        {
            TestScene.LoadMain();
            TestScene.Click("Upgrades");

            TestScene.Click("ExtraCoins");
            Assert.Equal(new[] { "NO VIDEO AVAILABLE" }, TestScene.Texts("OverlayPopupTitle"));
            TestScene.Click("OverlayPopupButton");

            TestScene.Click("ShipSelect");
            Assert.True(ShopScene.IsShown("ShopScreen"));
            // A vertical ScrollRect at 1 is scrolled to the top, where the ships category sits.
            // The coin offer test expects 0, the bottom.
            Assert.Equal(1f, ShopScene.UIManager.GetScreenByName("ShopScreen").GetComponentInChildren<ScrollRect>().verticalNormalizedPosition);
        }

        [Fact]
        public void TheGachaScreenShowsEachItemThenRunsItsCallback()
        {
            TestScene.LoadMain();
            bool closed = false;

            // Engine.RunFrame is needed before the first item text exists, and Engine.Run(1f)
            // after each continue lets the next item or the close finish.
            GachaScreen.Show(new List<GachaItemType> { GachaItemType.ExtraShip1, GachaItemType.CoinPack1Coins }, () => closed = true);
            Engine.RunFrame();
            Assert.Equal(new[] { "SHIP 2" }, TestScene.Texts("GachaItem"));
            TestScene.Click("GachaContinue");
            Engine.Run(1f);
            Assert.Equal(new[] { "COINS x1000" }, TestScene.Texts("GachaItem"));
            TestScene.Click("GachaContinue");
            Engine.Run(1f);

            Assert.True(closed);
            Assert.False(ShopScene.IsShown("GachaScreen"));
        }
    }
}
