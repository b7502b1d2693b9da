/*
 * Builds the main menu and upgrades screens in code and starts the game's state machine.
 * BuildMainMenu makes the canvas, registers the UIManager and the GameStateMachine with the
 * service locator, then builds both screens with one shared click sound. StartMain fetches those
 * two services back from the locator, so it must run after BuildMainMenu. The small Create helpers
 * below add a GameObject, its components and localized labels, and wire private serialized fields
 * through SetField.
 */
using Pelsara.Framework.Audio;
using Pelsara.Framework.Localization.UI;
using Pelsara.Galaga.Audio;
using Pelsara.Galaga.Gameplay.Effect;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Galaga.UI;
using Pelsara.Galaga.UI.Screens;
using Pelsara.Galaga.UI.Widgets;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Locator = Pelsara.Framework.Core.ServiceLocator.ServiceLocator;

namespace Pelsara.Galaga
{
    public static partial class GameStart
    {
        /// <summary>
        /// The canvas "UI" with the UIManager; under it the "Menu" and "Upgrades" screens (each inactive until
        /// shown) and the effect prefabs (inactive, under UI/Prefabs). Later parts put their screens under the
        /// UIManager's GameObject, inactive, named as the code calls them. The game state machine is a service.
        /// </summary>
        static partial void BuildMainMenu(GameObject root)
        {
            // The Canvas and the UIManager share the "UI" object. The UIManager is registered here
            // so that StartMain and the screen buttons can reach it.
            var ui = Create("UI", root.transform);
            ui.AddComponent<Canvas>();
            var uiManager = ui.AddComponent<UIManager>();
            Locator.Instance.RegisterInstance(uiManager);

            var gameStateMachine = new GameStateMachine();
            Locator.Instance.RegisterInstance(gameStateMachine);

            // Children of an inactive object are inactive in the hierarchy, so the effect
            // templates parked under Prefabs do not run their components.
            var prefabs = Create("Prefabs", ui.transform);
            prefabs.SetActive(false);

            // CreateClickSound makes a new AudioContext on each call. Calling it once here lets
            // every button on both screens share the same one.
            var clickSound = CreateClickSound();
            BuildMenuScreen(ui.transform, clickSound, uiManager, gameStateMachine);
            BuildUpgradesScreen(ui.transform, prefabs.transform, clickSound, uiManager);
        }

        /// <summary>
        /// StartUp → Initialize: the state machine reaches MenuGameState, which shows the Menu; the reset after
        /// a game over comes back to it the same way.
        /// </summary>
        static partial void StartMain(GameObject root)
        {
            var gameStateMachine = Locator.Instance.GetService<GameStateMachine>();
            var uiManager = Locator.Instance.GetService<UIManager>();
            // One delegate serves both transitions, so the Menu is shown on the first start and
            // again after a reset.
            System.Action showMenu = () => uiManager.ChangeScreenTo("Menu");
            gameStateMachine.GetTransition<InitializeGameTransition>().OnStartTransitionEvent += showMenu;
            gameStateMachine.GetTransition<ResetGameTransition>().OnStartTransitionEvent += showMenu;
            // The handlers are attached before this call, so they are already in place when the
            // initialize transition starts.
            gameStateMachine.DoTransition<InitializeGameTransition>();
        }

        /// <summary>Menu: the coins, and the buttons Play, Upgrades (with its "upgrade ready" callout) and Shop.</summary>
        private static void BuildMenuScreen(Transform ui, AudioContext clickSound, UIManager uiManager, GameStateMachine gameStateMachine)
        {
            var menu = Create("Menu", ui);
            menu.AddComponent<UIBaseScreen>();
            // The screen is deactivated only after it is built, and it stays hidden until the
            // UIManager changes to it.
            menu.SetActive(false);

            // The coin button at the top of the menu opens the shop screen, like the Shop button
            // below it.
            CreateCurrencyDisplay(menu.transform, clickSound, () => uiManager.ChangeScreenTo("ShopScreen"));

            var play = CreateButton("Play", menu.transform, "MenuPlay", clickSound);
            // Play does not change the screen directly; it asks the state machine for the
            // start-game transition.
            play.onClick.AddListener(() => gameStateMachine.DoTransition<StartGameTransition>());

            var upgrades = CreateButton("Upgrades", menu.transform, "MenuUpgrades", clickSound);
            upgrades.onClick.AddListener(() => uiManager.ChangeScreenTo("Upgrades"));
            var callout = Create("Callout", upgrades.transform);
            callout.AddComponent<CalloutView>();
            CreateText("CalloutText", callout.transform, "");
            // The callout starts hidden. UpgradesButtonNotificationController receives both the
            // callout and a NotificationView added to the button itself.
            callout.SetActive(false);
            upgrades.gameObject.AddComponent<UpgradesButtonNotificationController>()
                .SetField("notificationView", upgrades.gameObject.AddComponent<NotificationView>())
                .SetField("calloutView", callout.GetComponent<CalloutView>());

            var shop = CreateButton("Shop", menu.transform, "MenuShop", clickSound);
            shop.onClick.AddListener(() => uiManager.ChangeScreenTo("ShopScreen"));
        }

        /// <summary>
        /// Upgrades: the ship's name, the row template (icon, name, level blocks, next upgrade, countdown, the
        /// Upgrade and Ready buttons with their costs), the effects, and the button back to Menu.
        /// </summary>
        private static void BuildUpgradesScreen(Transform ui, Transform prefabs, AudioContext clickSound, UIManager uiManager)
        {
            var upgrades = Create("Upgrades", ui);
            upgrades.SetActive(false);

            var shipName = CreateLocalizedText("ShipName", upgrades.transform, "UpgradesShipName");
            var entries = Create("Entries", upgrades.transform);

            // Entry is a single row template. It is fully wired, then deactivated and handed to
            // UpgradesPanelUI as its upgradeEntry.
            var entry = Create("Entry", entries.transform);
            var icon = Create("Icon", entry.transform).AddComponent<Image>();
            var nameText = CreateText("Name", entry.transform, "");

            var progress = Create("Progress", entry.transform);
            // Only one Block object is built. It is passed as spriteObject, together with the four
            // block sprites and two effects.
            var block = Create("Block", progress.transform);
            block.AddComponent<Image>();
            progress.AddComponent<UpgradeProgressDisplayUI>()
                .SetField("spriteObject", block)
                .SetField("defaultSprite", Sprite.Create("BlockEmpty"))
                .SetField("defaultLightSprite", Sprite.Create("BlockEmptyLight"))
                .SetField("progressSprite", Sprite.Create("BlockFull"))
                .SetField("projectedProgressSprite", Sprite.Create("BlockProjected"))
                .SetField("upgradeEffectPrefab", CreateEffect("UpgradeBlockEffect", prefabs))
                .SetField("readyEffectPrefab", CreateEffect("ReadyBlockEffect", prefabs));

            var nextUpgrade = CreateLocalizedText("NextUpgrade", entry.transform, "NextUpgrade");
            var time = CreateLocalizedText("Time", entry.transform, "UpgradeTime");
            var completeNow = CreateLocalizedText("CompleteNow", entry.transform, "CompleteNow");

            // A null labelKey skips the default Label child. Each of these buttons instead gets
            // its own cost Text and a localized label.
            var upgradeButton = CreateButton("Upgrade", entry.transform, null, clickSound);
            var upgradeCost = CreateText("UpgradeCost", upgradeButton.transform, "");
            var upgradeLabel = CreateLocalizedText("UpgradeLabel", upgradeButton.transform, "UpgradeButton");
            var readyButton = CreateButton("Ready", entry.transform, null, clickSound);
            var readyCost = CreateText("ReadyCost", readyButton.transform, "");
            var readyLabel = CreateLocalizedText("ReadyLabel", readyButton.transform, "ReadyButton");

            // NextUpgrade is wired twice: its plain Text goes to nextUpgradeContentsText and its
            // TextLocalization goes to nextUpgradeText. Name is a plain Text, while Time is passed
            // as a TextLocalization.
            var entryUI = entry.AddComponent<UpgradeEntryUI>()
                .SetField("nextUpgradeContentsText", nextUpgrade.GetComponent<Text>())
                .SetField("upgradeNameText", nameText)
                .SetField("upgradeTimeText", time)
                .SetField("nextUpgradeText", nextUpgrade)
                .SetField("upgradeButton", upgradeButton)
                .SetField("readyButton", readyButton)
                .SetField("upgradeButtonCoinText", upgradeCost)
                .SetField("upgradeButtonText", upgradeLabel.GetComponent<Text>())
                .SetField("readyButtonCoinText", readyCost)
                .SetField("readyButtonText", readyLabel.GetComponent<Text>())
                .SetField("completeNowText", completeNow.GetComponent<Text>())
                .SetField("progressDisplay", progress.GetComponent<UpgradeProgressDisplayUI>())
                .SetField("abilityIcon", icon);
            // The template is hidden after its components are wired, so the row itself does not
            // show on the Upgrades screen.
            entry.SetActive(false);

            upgrades.AddComponent<UpgradesPanelUI>()
                .SetField("shipNameLocalization", shipName)
                .SetField("upgradeEntry", entryUI)
                .SetField("particleControllerPrefab", CreateEffect("ShipUpgradeEffect", prefabs));

            // This button returns to the Menu, mirroring the Menu's Upgrades button.
            var menuButton = CreateButton("Menu", upgrades.transform, "UpgradesMenuButton", clickSound);
            menuButton.onClick.AddListener(() => uiManager.ChangeScreenTo("Menu"));
        }

        /// <summary>
        /// The coins and the coin button at the top of a menu screen; onCoinClick, when given, runs on the button.
        /// </summary>
        private static MenuCurrencyDisplay CreateCurrencyDisplay(Transform screen, AudioContext clickSound, UnityAction onCoinClick)
        {
            var currencyDisplay = Create("CurrencyDisplay", screen);
            var coinButton = CreateButton("CoinButton", currencyDisplay.transform, "MenuCoins", clickSound);
            // A caller that passes null gets a coin button with no click action, but it still
            // plays the click sound.
            if (onCoinClick != null)
            {
                coinButton.onClick.AddListener(onCoinClick);
            }
            // The Coins Text is made inside the SetField call, as a sibling of CoinButton under
            // CurrencyDisplay.
            return currencyDisplay.AddComponent<MenuCurrencyDisplay>()
                .SetField("coinsText", CreateText("Coins", currencyDisplay.transform, ""))
                .SetField("coinButton", coinButton.gameObject);
        }

        /// <summary>A Text with the given text.</summary>
        private static Text CreateText(string name, Transform parent, string text)
        {
            var textComponent = Create(name, parent).AddComponent<Text>();
            textComponent.text = text;
            return textComponent;
        }

        /// <summary>A Text showing the localized string of the key.</summary>
        private static TextLocalization CreateLocalizedText(string name, Transform parent, string key)
        {
            var text = CreateText(name, parent, "");
            // The key is written into the TextLocalization's private field. The Text underneath
            // starts out empty.
            return text.gameObject.AddComponent<TextLocalization>().SetField("key", key);
        }

        /// <summary>The buttons' click sound: a blank placeholder clip.</summary>
        private static AudioContext CreateClickSound()
        {
            return new AudioContext { Clip = CreateClip("ButtonClick", 0.2f), Options = AudioOption.Sound_2D };
        }

        /// <summary>A Button playing the click sound, with a localized label when a key is given.</summary>
        private static Button CreateButton(string name, Transform parent, string labelKey, AudioContext clickSound)
        {
            var buttonObject = Create(name, parent);
            buttonObject.AddComponent<Image>();
            var button = buttonObject.AddComponent<Button>();
            // Each button gets its own ButtonClickAudio, but all of them point at the AudioContext
            // passed in.
            buttonObject.AddComponent<ButtonClickAudio>().SetField("audioContext", clickSound);
            // With a null key, no Label child is made and the button has only its Image.
            if (labelKey != null)
            {
                CreateLocalizedText("Label", buttonObject.transform, labelKey);
            }
            return button;
        }

        /// <summary>An effect prefab: a ParticleController over one particle system.</summary>
        private static ParticleController CreateEffect(string name, Transform prefabs)
        {
            var effect = Create(name, prefabs);
            // The particle system is set not to loop, so each play of the effect runs once.
            effect.AddComponent<ParticleSystem>().loop = false;
            return effect.AddComponent<ParticleController>();
        }
    }
}
