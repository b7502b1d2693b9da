/*
 * Adds the monetization side of startup. It registers the purchase, ad, social, user acquisition,
 * free chest, notification and analytics services. It then builds the shop, welcome pack, gacha
 * and popup screens under the UIManager and extends the Menu, Upgrades and GameOver screens built
 * earlier. Each screen is assembled from child objects made with the shared Create helpers, and
 * its component receives them through chained SetField calls. Order matters: the UIManager must
 * already be registered in the locator, and the three extended screens must already exist, because
 * they are fetched by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Pelsara.Framework.Audio;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Data.Gacha;
using Pelsara.Galaga.Gameplay.FreeRewardChest;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Galaga.Notifications;
using Pelsara.Galaga.RewardBox;
using Pelsara.Galaga.UI;
using Pelsara.Galaga.UI.Screens;
using Pelsara.Galaga.UI.Screens.SpecialOffers;
using Pelsara.Galaga.UI.Shop;
using Pelsara.Galaga.Utility;
using Pelsara.Implementation.Ads;
using Pelsara.Implementation.GameAnalytic;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;
using Pelsara.Implementation.Social;
using Pelsara.Implementation.UserAcquisition.AppFlyerSDK;
using UnityEngine;
using UnityEngine.UI;
using Locator = Pelsara.Framework.Core.ServiceLocator.ServiceLocator;

namespace Pelsara.Galaga
{
    public static partial class GameStart
    {
        /// <summary>
        /// The purchases, ad, social, user acquisition, free chest, notification and analytics services; the
        /// "ShopScreen", "WelcomePackShopScreen", "GachaScreen" and "OverlayPopupScreen" screens; the special offers
        /// on Menu, the button panel on Upgrades and the extra options on GameOver.
        /// </summary>
        static partial void BuildMainShop(GameObject root)
        {
            BuildShopServices(root);

            // The UIManager comes from the locator, so it must have been registered earlier in
            // startup.
            var uiManager = Locator.Instance.GetService<UIManager>();
            // A single click sound is created and shared by every button this method builds.
            var clickSound = CreateClickSound();
            BuildShopScreen(uiManager.transform, clickSound);
            BuildWelcomePackShopScreen(uiManager.transform, clickSound);
            BuildGachaScreen(uiManager.transform, clickSound);
            BuildOverlayPopupScreen(uiManager.transform, clickSound);

            // GetScreenByName finds these screens by name, so Menu, Upgrades and GameOver must be
            // built before this runs; GameOver comes from BuildGameOverScreen.
            BuildSpecialOffers(uiManager.GetScreenByName("Menu").transform, clickSound);
            BuildUpgradesButtonPanel(uiManager.GetScreenByName("Upgrades").transform, clickSound);
            BuildExtraOptions(uiManager.GetScreenByName("GameOver"), clickSound);
        }

        /// <summary>
        /// The purchase controller takes its products from Shop/Products; the notification controller and the
        /// analytics are registered under each type the code asks them by.
        /// </summary>
        private static void BuildShopServices(GameObject root)
        {
            var inAppPurchases = Create("InAppPurchases", root.transform).AddComponent<InAppPurchaseIosAndroidController>();
            // Products come from the JSON in Resources/Shop/Products. The controller is then
            // registered under the InAppPurchaseController type rather than its concrete class.
            ConfigLoader.Populate(inAppPurchases, Resources.Load<TextAsset>("Shop/Products").text);
            Locator.Instance.RegisterInstance<InAppPurchaseController>(inAppPurchases);

            // The ad and social providers are registered under their interfaces, while user
            // acquisition and the free chest are registered under their own classes.
            Locator.Instance.RegisterInstance<IRewardedVideoAdProvider>(new RewardedVideoAdProvider());
            Locator.Instance.RegisterInstance<IFacebookService>(new FacebookService());
            Locator.Instance.RegisterInstance(new AppFlyerProvider());
            Locator.Instance.RegisterInstance(new FreeRewardChestService());
            Locator.Instance.RegisterInstance<NotificationController>(new GalagaNotificationController());

            // One analytics object is registered under three types: its own class,
            // DeltaDnaGameAnalytic and GameAnalytic. A lookup by any of them returns the same
            // instance and state.
            var gameAnalytic = new GalagaDeltaDnaGameAnalytic();
            Locator.Instance.RegisterInstance(gameAnalytic);
            Locator.Instance.RegisterInstance<DeltaDnaGameAnalytic>(gameAnalytic);
            Locator.Instance.RegisterInstance<GameAnalytic>(gameAnalytic);
        }

        /// <summary>
        /// ShopScreen: the title, the coins, the Menu button and the scrolled categories: Ships (the welcome pack
        /// and the ships) and Coins (the coin doubler and the coin packs).
        /// </summary>
        private static void BuildShopScreen(Transform ui, AudioContext clickSound)
        {
            // The frame returns the scroll content, which both categories hang under.
            var content = BuildShopScreenFrame("ShopScreen", "ShopTitle", ui, clickSound);
            var ships = CreateShopCategory("Ships", content, ShopCategory.Ships, "ShopCategoryShips");
            // Sorting values fall in build order: welcome pack 90, ships 80 down to 50, coin items
            // 40 down to 10.
            var welcomePack = CreateShopItem<WelcomePackItemUI>(ships, ProductID.starter_pack, "ProductStarterPack", 90, clickSound);
            // Only this welcome pack item gets an extra details button next to its buy buttons.
            welcomePack.SetField("shopItemButton", CreateButton("WelcomePackDetails", welcomePack.transform, "WelcomePackDetails", clickSound));
            var shipProducts = new[]
            {
                ProductID.extra_ship_01, ProductID.extra_ship_02, ProductID.extra_ship_03, ProductID.extra_ship_04,
                ProductID.extra_ship_05, ProductID.extra_ship_06, ProductID.extra_ship_07
            };
            for (int i = 0; i < shipProducts.Length; i++)
            {
                // Ship types start at value 1. i = 0 gives (PlayerShipType)1 with extra_ship_01
                // and sorting 80; i = 6 gives (PlayerShipType)7 with extra_ship_07 and sorting 50.
                // The name key is "Ship" plus the enum name.
                var shipType = (PlayerShipType)(i + 1);
                CreateShopItem<ShipItemUI>(ships, shipProducts[i], "Ship" + shipType, 80 - i * 5, clickSound).SetField("playerShipType", shipType);
            }

            var coins = CreateShopCategory("Coins", content, ShopCategory.Coins, "ShopCategoryCoins");
            CreateShopItem<ShopItemUI>(coins, ProductID.coin_doubler, "ProductCoinDoubler", 40, clickSound);
            CreateShopItem<ShopItemUI>(coins, ProductID.coin_pack_01, "ProductCoinPack1", 30, clickSound);
            CreateShopItem<ShopItemUI>(coins, ProductID.coin_pack_02, "ProductCoinPack2", 20, clickSound);
            CreateShopItem<ShopItemUI>(coins, ProductID.coin_pack_03, "ProductCoinPack3", 10, clickSound);
        }

        /// <summary>
        /// WelcomePackShopScreen: a shop screen of its own holding the welcome pack, whose buttons buy it.
        /// </summary>
        private static void BuildWelcomePackShopScreen(Transform ui, AudioContext clickSound)
        {
            var content = BuildShopScreenFrame("WelcomePackShopScreen", "WelcomePackTitle", ui, clickSound);
            // ShopCategory.None marks this lone category, which holds only the starter pack that
            // the main shop also lists under Ships.
            var welcomePack = CreateShopCategory("WelcomePack", content, ShopCategory.None, "WelcomePackContents");
            // A plain ShopItemUI with sorting 0, unlike the WelcomePackItemUI in ShopScreen, so it
            // gets no details button.
            CreateShopItem<ShopItemUI>(welcomePack, ProductID.starter_pack, "ProductStarterPack", 0, clickSound);
        }

        /// <summary>
        /// A ShopScreen with its title, coins, Menu button and scroll; returns the scrolled content, which the
        /// categories go under.
        /// </summary>
        private static Transform BuildShopScreenFrame(string name, string titleKey, Transform ui, AudioContext clickSound)
        {
            var screen = Create(name, ui);
            screen.SetActive(false);
            CreateLocalizedText("Title", screen.transform, titleKey);

            // The currency display is built with null as its third argument and is stored on the
            // screen as menuCoinDisplay.
            var coinDisplay = CreateCurrencyDisplay(screen.transform, clickSound, null);

            var menuButton = CreateButton("Menu", screen.transform, "ShopMenuButton", clickSound);

            var scroll = Create("Scroll", screen.transform);
            var content = Create("Content", scroll.transform);
            var scrollRect = scroll.AddComponent<ScrollRect>();
            // The content needs a RectTransform because ScrollRect.content is typed as one; it is
            // the object the scroll view moves.
            scrollRect.content = content.AddComponent<RectTransform>();
            var scrollRectFocus = scroll.AddComponent<ScrollRectFocus>().SetField("scrollRect", scrollRect);

            // ShopScreen is added last, once every object it refers to exists. The screen itself
            // was deactivated at creation, like the other screens.
            screen.AddComponent<ShopScreen>()
                .SetField("menuButton", menuButton)
                .SetField("menuCoinDisplay", coinDisplay)
                .SetField("scrollRect", scrollRect)
                .SetField("scrollRectFocus", scrollRectFocus);
            return content.transform;
        }

        /// <summary>A category with its title; its items go under its transform.</summary>
        private static Transform CreateShopCategory(string name, Transform content, ShopCategory category, string titleKey)
        {
            var categoryObject = Create(name, content);
            // The RectTransform lets the category take part in UI layout under the scroll content.
            categoryObject.AddComponent<RectTransform>();
            categoryObject.AddComponent<ShopCategoryUI>().SetField("productCategory", category);
            CreateLocalizedText("CategoryTitle", categoryObject.transform, titleKey);
            return categoryObject.transform;
        }

        /// <summary>
        /// An item named after its product: its name, the money button with the price (Buy_&lt;product&gt;) and the
        /// credits button with the cost (Credits_&lt;product&gt;), each in its container.
        /// </summary>
        private static T CreateShopItem<T>(Transform category, ProductID productID, string nameKey, int sortingValue, AudioContext clickSound) where T : ShopItemUI
        {
            // The item is named after its product enum. For example, ProductID.coin_pack_01 gives
            // "coin_pack_01", with buttons "Buy_coin_pack_01" and "Credits_coin_pack_01".
            var item = Create(productID.ToString(), category);
            CreateLocalizedText("Name", item.transform, nameKey);

            var buyContainer = Create("BuyContainer", item.transform);
            var buyButton = CreateButton("Buy_" + productID, buyContainer.transform, null, clickSound);
            // The money button carries an InAppPurchaseButton whose price text starts empty, as
            // does the credit cost text below.
            var purchaseButton = buyButton.gameObject.AddComponent<InAppPurchaseButton>()
                .SetField("button", buyButton)
                .SetField("priceText", CreateText("Price", buyButton.transform, ""));

            var creditsContainer = Create("CreditsContainer", item.transform);
            var creditsButton = CreateButton("Credits_" + productID, creditsContainer.transform, null, clickSound);
            var creditCost = CreateText("CreditCost", creditsButton.transform, "");

            // Because T is constrained to ShopItemUI, the caller gets back the concrete subtype
            // and can set more fields on it, as BuildShopScreen does with playerShipType.
            return item.AddComponent<T>()
                .SetField("productID", productID)
                .SetField("buyButtonContainer", buyContainer)
                .SetField("buyWithCreditsButtonContainer", creditsContainer)
                .SetField("buyButton", purchaseButton)
                .SetField("buyWithCreditsButton", creditsButton)
                .SetField("buyWithCreditsCost", creditCost)
                .SetField("sortingValue", sortingValue);
        }

        /// <summary>
        /// GachaScreen: the reward box (its model, its three chest materials and its clips), the shown item's
        /// text, and the Continue button.
        /// </summary>
        private static void BuildGachaScreen(Transform ui, AudioContext clickSound)
        {
            var screen = Create("GachaScreen", ui);
            screen.SetActive(false);

            var box = Create("RewardBox", screen.transform);
            Create("Model", box.transform).AddComponent<MeshRenderer>();
            // Four clips are added under the same names they are created with: the two idles at 1
            // second, the open at 0.5 and the click at 0.3 seconds.
            var animation = box.AddComponent<Animation>();
            animation.AddClip(AnimationClip.Create("RewardBoxClosedIdle", 1f), "RewardBoxClosedIdle");
            animation.AddClip(AnimationClip.Create("RewardBoxOpenIdle", 1f), "RewardBoxOpenIdle");
            animation.AddClip(AnimationClip.Create("RewardBoxOpen", 0.5f), "RewardBoxOpen");
            animation.AddClip(AnimationClip.Create("RewardBoxClick", 0.3f), "RewardBoxClick");
            // ItemPlace is the child transform that RewardBoxVisual receives as itemTransform.
            var itemTransform = Create("ItemPlace", box.transform).transform;

            // VisualToMaterialEntry is a non-public nested type of RewardBoxVisual, so it is found
            // by reflection. The list is built with MakeGenericType, which gives a List of that
            // type that the field can hold.
            var entryType = typeof(RewardBoxVisual).GetNestedType("VisualToMaterialEntry", BindingFlags.NonPublic);
            var entries = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entryType));
            // There is one entry per GachaVisual value, each with a new Standard-shader material
            // named after that value.
            foreach (GachaVisual gachaVisual in Enum.GetValues(typeof(GachaVisual)))
            {
                var material = new Material(Shader.Find("Standard")) { name = gachaVisual.ToString() };
                // Because the entry type cannot be named here, each entry is created through
                // Activator and filled through SetField.
                entries.Add(Activator.CreateInstance(entryType).SetField("gachaVisual", gachaVisual).SetField("material", material));
            }
            var rewardBox = box.AddComponent<RewardBoxVisual>()
                .SetField("visualToMaterialEntries", entries)
                .SetField("animation", animation)
                .SetField("itemTransform", itemTransform);

            // The item text starts hidden, while the Continue button below is visible from the
            // start.
            var itemText = CreateText("GachaItem", screen.transform, "");
            itemText.gameObject.SetActive(false);
            screen.AddComponent<GachaScreen>()
                .SetField("rewardBoxVisual", rewardBox)
                .SetField("itemText", itemText)
                .SetField("continueButton", CreateButton("GachaContinue", screen.transform, "GachaContinue", clickSound));
        }

        /// <summary>OverlayPopupScreen: the title and the OK button.</summary>
        private static void BuildOverlayPopupScreen(Transform ui, AudioContext clickSound)
        {
            var screen = Create("OverlayPopupScreen", ui);
            screen.SetActive(false);
            screen.AddComponent<OverlayPopupScreen>()
                .SetField("titleText", CreateText("OverlayPopupTitle", screen.transform, ""))
                .SetField("button", CreateButton("OverlayPopupButton", screen.transform, "OverlayPopupButton", clickSound));
        }

        /// <summary>
        /// The offers on Menu: the welcome pack first, then CoinDoublerOffer, PacManOffer and SkyKidOffer in rotation.
        /// </summary>
        private static void BuildSpecialOffers(Transform menu, AudioContext clickSound)
        {
            var offers = Create("SpecialOffers", menu);
            // The welcome pack offer is kept apart as priorityOffer; the other three make up
            // rotatingOffers.
            var welcomePack = CreateButton("WelcomePackOffer", offers.transform, "OfferWelcomePack", clickSound).gameObject.AddComponent<WelcomePackOffer>();
            var rotatingOffers = new SpecialOffer[]
            {
                CreateButton("CoinDoublerOffer", offers.transform, "OfferCoinDoubler", clickSound).gameObject.AddComponent<CoinDoublerOffer>(),
                CreateButton("PacManOffer", offers.transform, "OfferPacMan", clickSound).gameObject.AddComponent<PacManOffer>(),
                CreateButton("SkyKidOffer", offers.transform, "OfferSkyKid", clickSound).gameObject.AddComponent<SkyKidOffer>()
            };
            offers.AddComponent<SpecialOfferController>()
                .SetField("priorityOffer", welcomePack)
                .SetField("rotatingOffers", rotatingOffers);
        }

        /// <summary>
        /// The Upgrades screen's buttons: its Menu button (the panel takes it over, to record the click), the
        /// upper Menu button, and the ship selection and extra coins buttons; the video offer's text waits hidden.
        /// </summary>
        private static void BuildUpgradesButtonPanel(Transform upgrades, AudioContext clickSound)
        {
            Button menuButton = null;
            // Only direct children are searched, and the loop does not stop at a match, so the
            // last child named Menu wins. If none exists, menuButton stays null and the next line
            // throws.
            for (int i = 0; i < upgrades.childCount; i++)
            {
                if (upgrades.GetChild(i).name == "Menu")
                {
                    menuButton = upgrades.GetChild(i).GetComponent<Button>();
                }
            }
            // Clearing the existing listeners leaves the button's click to UpgradesButtonPanel,
            // which receives this button below.
            menuButton.onClick.RemoveAllListeners();

            var panel = Create("ButtonPanel", upgrades);
            var upperMenuButton = CreateButton("UpperMenu", panel.transform, "UpgradesMenuButton", clickSound);
            var defaultButtons = Create("DefaultButtons", panel.transform);
            var shipSelectionButton = CreateButton("ShipSelect", defaultButtons.transform, "UpgradesShipSelect", clickSound);
            var extraCoinsButton = CreateButton("ExtraCoins", defaultButtons.transform, "UpgradesExtraCoins", clickSound);
            var adButtons = Create("AdButtons", panel.transform);
            // The more-coins text lives under AdButtons, which starts inactive. At build time only
            // the default ship selection and extra coins buttons show.
            var moreCoinsText = CreateLocalizedText("MoreCoins", adButtons.transform, "UpgradesMoreCoins").GetComponent<Text>();
            adButtons.SetActive(false);

            panel.AddComponent<UpgradesButtonPanel>()
                .SetField("moreCoinsText", moreCoinsText)
                .SetField("menuButton", menuButton)
                .SetField("upperMenuButton", upperMenuButton)
                .SetField("extraCoinsButton", extraCoinsButton)
                .SetField("shipSelectionButton", shipSelectionButton)
                .SetField("defaultButtonsParent", defaultButtons)
                .SetField("adButtonsParent", adButtons);
        }

        /// <summary>
        /// The extra options on GameOver, in order of priority: upgrade the ship, buy a new ship, more coins.
        /// </summary>
        private static void BuildExtraOptions(UIBaseScreen gameOver, AudioContext clickSound)
        {
            var options = Create("ExtraOptions", gameOver.transform);
            // The options are created in this order under ExtraOptions, and each one gets a
            // reference to the same GameOver screen.
            CreateExtraOption<UpgradeShipExtraOption>("UpgradeShip", options.transform, gameOver, clickSound);
            CreateExtraOption<BuyNewShipExtraOption>("BuyNewShip", options.transform, gameOver, clickSound);
            CreateExtraOption<MoreCoinsExtraOption>("MoreCoins", options.transform, gameOver, clickSound);
        }

        /// <summary>
        /// For the name "UpgradeShip", this builds an "UpgradeShipOption" object holding a button
        /// named "UpgradeShip", with "ExtraOptionUpgradeShip" as CreateButton's third argument. The
        /// option then receives that button and the GameOver screen.
        /// </summary>
        private static void CreateExtraOption<T>(string name, Transform options, UIBaseScreen gameOver, AudioContext clickSound) where T : ExtraOption
        {
            var option = Create(name + "Option", options);
            var button = CreateButton(name, option.transform, "ExtraOption" + name, clickSound);
            option.AddComponent<T>().SetField("gameOverScreen", gameOver).SetField("button", button);
        }
    }
}
