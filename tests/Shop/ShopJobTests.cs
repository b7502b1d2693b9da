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
    using Engine = UnityEngine.Engine;

    [Collection("Engine")]
    public class ShopJobTests
    {
        [Fact]
        public void TheShopListsItsItemsAndAMoneyPurchaseShowsTheBuyFailedPopup()
        {
            ShopScene.LoadMain();
            ShopScene.Click("Shop");

            Assert.Equal(new[] { "SHIPS", "COINS" }, ShopScene.Texts("CategoryTitle"));
            Assert.Equal(new[] { "WELCOME PACK", "GALAXIAN", "STARBLADE", "XEVIUS", "PACMAN", "SKYKID", "KATAMARI", "COIN DOUBLER", "PILE OF COINS", "BAG OF COINS", "CHEST OF COINS" },
                ShopScene.Texts("Name"));
            Assert.Equal("1.99 USD", ShopScene.Texts("Price")[1]);
            Assert.Equal("30", ShopScene.Texts("CreditCost")[0]);

            ShopScene.Click("Buy_extra_ship_01");
            Assert.Equal(new[] { "PURCHASE FAILED" }, ShopScene.Texts("OverlayPopupTitle"));
            Assert.False(ShopScene.InApp.HasInAppPurchase(Pelsara.Implementation.InAppPurchases.Products.ProductID.extra_ship_01));
            ShopScene.Click("OverlayPopupButton");
            Assert.False(ShopScene.IsShown("OverlayPopupScreen"));

            ShopScene.Click("Menu");
            Assert.True(ShopScene.IsShown("Menu"));
            Assert.Contains(ShopScene.UploadedEvents(), line => line.Contains("\"UIName\":\"shopHome\""));
        }

        [Fact]
        public void TheWelcomePackOfferShowsFirstAndOpensItsScreen()
        {
            ShopScene.LoadMain();
            Assert.Single(ShopScene.Active<Button>("WelcomePackOffer"));
            Assert.Empty(ShopScene.Active<Button>("CoinDoublerOffer"));

            ShopScene.Click("WelcomePackOffer");

            Assert.True(ShopScene.IsShown("WelcomePackShopScreen"));
            Assert.Equal("4.99 USD", ShopScene.Texts("Price")[0]);
        }

        [Fact]
        public void PauseSchedulesTheNotificationsResumeCancelsThemAndQuitSchedulesThemAgain()
        {
            ShopScene.LoadMain("{ \"coins\": { \"amount\": 1000 } }");
            ShopScene.Click("Upgrades");
            ShopScene.Click("Upgrade");

            string printed = ShopScene.Printed(() => Engine.Broadcast("OnApplicationPause", true));

            Assert.Contains("Notification: schedule 1 in", printed);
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
            ShopScene.LoadMain();
            ShopScene.Click("Shop");
            ShopScene.Click("Menu");
            ShopScene.PlayUntilGameOver();
            ShopScene.Click("Home");

            string[] events = ShopScene.UploadedEvents();
            Assert.Contains("\"eventName\":\"newPlayer\"", events[0]);
            Assert.Contains(events, line => line.Contains("\"UIName\":\"shopHome\""));
            Assert.Contains(events, line => line.Contains("\"eventName\":\"missionStarted\""));
            Assert.Contains(events, line => line.Contains("\"eventName\":\"missionCompleted\"") && line.Contains("\"purchaseShipShown\":\"True\""));
        }

        [Fact]
        public void GameOverOffersTheUpgradeWhenCoinsCoverOneAndItOpensUpgradesAboveMenu()
        {
            ShopScene.LoadMain("{ \"coins\": { \"amount\": 1000 } }");
            ShopScene.PlayUntilGameOver();
            Assert.Empty(ShopScene.Active<Button>("BuyNewShip"));

            ShopScene.Click("UpgradeShip");

            Assert.True(ShopScene.IsShown("Upgrades"));
            Assert.Contains(ShopScene.UploadedEvents(), line => line.Contains("\"upgradeButtonClicked\":\"True\""));
            Input.PressKey(KeyCode.Escape);
            Engine.RunFrame();
            Assert.True(ShopScene.IsShown("Menu"));
        }

        [Fact]
        public void TheUpgradesPanelWarnsThatNoVideoIsAvailableAndOpensTheShopAtTheShips()
        {
            ShopScene.LoadMain();
            ShopScene.Click("Upgrades");

            ShopScene.Click("ExtraCoins");
            Assert.Equal(new[] { "NO VIDEO AVAILABLE" }, ShopScene.Texts("OverlayPopupTitle"));
            ShopScene.Click("OverlayPopupButton");

            ShopScene.Click("ShipSelect");
            Assert.True(ShopScene.IsShown("ShopScreen"));
            Assert.Equal(1f, ShopScene.UIManager.GetScreenByName("ShopScreen").GetComponentInChildren<ScrollRect>().verticalNormalizedPosition);
        }

        [Fact]
        public void TheGachaScreenShowsEachItemThenRunsItsCallback()
        {
            ShopScene.LoadMain();
            bool closed = false;

            GachaScreen.Show(new List<GachaItemType> { GachaItemType.ExtraShip1, GachaItemType.CoinPack1Coins }, () => closed = true);
            Engine.RunFrame();
            Assert.Equal(new[] { "GALAXIAN" }, ShopScene.Texts("GachaItem"));
            ShopScene.Click("GachaContinue");
            Engine.Run(1f);
            Assert.Equal(new[] { "COINS x1000" }, ShopScene.Texts("GachaItem"));
            ShopScene.Click("GachaContinue");
            Engine.Run(1f);

            Assert.True(closed);
            Assert.False(ShopScene.IsShown("GachaScreen"));
        }
    }
}
