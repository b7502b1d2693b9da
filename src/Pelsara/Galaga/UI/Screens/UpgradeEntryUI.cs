/*
 * Drives one row of the ship upgrades screen for a single ability. It shows the ability's icon,
 * name, level blocks, and either the next-upgrade text or a countdown, plus the buy and
 * instant-finish buttons. The panel clones a template row, calls Initialize with the ship, the
 * ability and itself, and then calls UpdateProgress and UpdateBlink on every row on a timer. A
 * purchase or an instant finish spends coins, saves locally, asks the panel to refresh every row,
 * plays effects, records an analytics event and saves to the cloud.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Localization;
using Pelsara.Framework.Localization.UI;
using Pelsara.Galaga.Extensions;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Abilities;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Implementation.Cloud;
using Pelsara.Implementation.GameAnalytic;
using Pelsara.Galaga.Notifications;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Screens
{
    public class UpgradeEntryUI : MonoBehaviour
    {
        [SerializeField]
        Text nextUpgradeContentsText = null;

        [SerializeField]
        Text upgradeNameText = null;

        [SerializeField]
        TextLocalization upgradeTimeText = null;

        [SerializeField]
        TextLocalization nextUpgradeText = null;

        [SerializeField]
        Button upgradeButton = null;

        [SerializeField]
        Button readyButton = null;

        [SerializeField]
        Text upgradeButtonCoinText = null;

        [SerializeField]
        Text upgradeButtonText = null;

        [SerializeField]
        Text readyButtonCoinText = null;

        [SerializeField]
        Text readyButtonText = null;

        [SerializeField]
        Text completeNowText = null;

        [SerializeField]
        UpgradeProgressDisplayUI progressDisplay = null;

        [SerializeField]
        Image abilityIcon = null;

        UpgradesPanelUI parent;
        AbilityUpgrade abilityUpgrade;

        long timeRemaining;

        /// <summary>
        /// Coin price of finishing the running upgrade at once. Initialize sets it only when an
        /// upgrade is running, and a purchase sets it again, so otherwise it keeps its last value.
        /// </summary>
        int readyCost;

        ServiceReference<AbilityUpgradeFactory> abilityUpgradeFactory;
        ServiceReference<IPlayerSaveDataService> playerSaveDataService;
        ServiceReference<ILocalizationService> localizationService;
        ServiceReference<ConfigService> configService;
        ServiceReference<GameAnalytic> gameAnalyticsService;
        ServiceReference<NotificationController> notificationService;
        ServiceReference<CloudService> cloudService;

        /// <summary>
        /// Kept from Initialize so analytics events can name the ship and the ability.
        /// </summary>
        PlayerShipType playerShipType;
        AbilityType abilityType;
        
        /// <summary>
        /// Unity calls this with false when the app resumes, and the ability's notification is
        /// cleared then, just as it is in Initialize.
        /// </summary>
        void OnApplicationPause(bool isPaused)
        {
            if (!isPaused)
            {
                abilityUpgrade.ClearNotification();
            }
        }

        /// <summary>
        /// Must run before any other method here, since every one of them reads abilityUpgrade. The
        /// ability's config entry supplies both the localization key of its name and its sprite,
        /// and the icon is hidden when that sprite is null. Listeners are added on each call, and
        /// Populate calls this once on each fresh clone.
        /// </summary>
        public void Initialize(PlayerShipType playerShipType, AbilityType abilityType, UpgradesPanelUI parent)
        {
            abilityUpgrade = abilityUpgradeFactory.Reference.GetAbility(playerShipType, abilityType);
            abilityUpgrade.ClearNotification();

            string abilityNameLoc = configService.Reference.Config.AbilitiesConfig.GetAbilityConfig(abilityType).AbilityName;

            abilityIcon.sprite = configService.Reference.Config.AbilitiesConfig.GetAbilityConfig(abilityType).AbilitySprite;
            abilityIcon.SetNativeSize();
            abilityIcon.gameObject.SetActive(abilityIcon.sprite != null);

            upgradeNameText.text = localizationService.Reference.GetString(abilityNameLoc);

            this.playerShipType = playerShipType;
            this.abilityType = abilityType;
            this.parent = parent;

            upgradeButton.onClick.AddListener(OnUpgradeClick);
            readyButton.onClick.AddListener(OnReadyClick);

            // The display gets one block per level, so a maximum level of 5 gives five blocks.
            progressDisplay.SetBlockAmount(abilityUpgrade.GetMaxLevel());

            if (abilityUpgrade.IsUpgrading())
                readyCost = abilityUpgrade.GetReadyCost();

            // Sets prices and interactable state only; UpdateProgress decides which buttons are
            // visible.
            UpdateButtons();
        }

        /// <summary>
        /// The button is interactable only if CanUpgrade passed at the last refresh, yet coins are
        /// checked again here before anything is spent.
        /// </summary>
        void OnUpgradeClick()
        {
            int cost = abilityUpgrade.GetCost();

            if (playerSaveDataService.Reference.PlayerSaveData.Coins.HasAmount(cost))
            {
                notificationService.Reference.RegisterForNotification();
                abilityUpgrade.Buy();

                playerSaveDataService.Reference.PlayerSaveData.Coins.RemoveAmount(cost);
                playerSaveDataService.Reference.Save();

                // Read after Buy, so the price belongs to the upgrade that has just started.
                readyCost = abilityUpgrade.GetReadyCost();

                // Refreshing all rows must come before ShowReadyEffect, because it sets the
                // projected progress that the effect is placed on. It also disables the other
                // rows' buy buttons now that this ship has a running upgrade.
                parent.UpdateAllUpgradeEntries();

                parent.ShowUpgradeEffect();
                progressDisplay.ShowReadyEffect();

                TrackUpgradeEvent(abilityUpgrade, cost, readyCost);

                // Save to cloud
                cloudService.Reference.SaveGame();
            }
        }

        /// <summary>
        /// Spends the cached readyCost rather than a fresh price. The price read just before
        /// ForceReady is the one analytics records as the instant cost.
        /// </summary>
        void OnReadyClick()
        {
            if (playerSaveDataService.Reference.PlayerSaveData.Coins.HasAmount(readyCost))
            {
                int upgradeCost = abilityUpgrade.GetReadyCost();
                abilityUpgrade.ForceReady();

                playerSaveDataService.Reference.PlayerSaveData.Coins.RemoveAmount(readyCost);
                playerSaveDataService.Reference.Save();

                // Refresh first, so the progress display already holds the new level that
                // ShowUpgradeEffect indexes into.
                parent.UpdateAllUpgradeEntries();

                progressDisplay.ShowUpgradeEffect();

                TrackUpgradeEvent(abilityUpgrade, upgradeCost, abilityUpgrade.GetReadyCost(), true);

                // Save to cloud
                cloudService.Reference.SaveGame();
            }
        }

        /// <summary>
        /// Builds one upgradeShip analytics event, with balances read after the coins were removed.
        /// For a purchase the step is the current level plus one, so level 3 gives step 4; for an
        /// instant finish the step is the current level unchanged. Only the cost that applies is
        /// filled in, and the other is sent as 0.
        /// </summary>
        void TrackUpgradeEvent(AbilityUpgrade upgrade, int upgradeCost, int instantUpgradeCost, bool wasUsingReady = false)
        {
            int upgradeStep = upgrade.GetCurrentLevel();

            if (wasUsingReady == false)
            {
                upgradeStep++;
            }

            DeltaDNA.GameEvent upgradeShip = new DeltaDNA.GameEvent("upgradeShip");

            upgradeShip.AddParam("shipID", playerShipType.ToString());
            upgradeShip.AddParam("abilityID", abilityType.ToString());

            upgradeShip.AddParam("abilityUpgradestep", upgradeStep);

            upgradeShip.AddParam("coinsBalance", playerSaveDataService.Reference.PlayerSaveData.Coins.Amount);
            upgradeShip.AddParam("capsuleBalance", playerSaveDataService.Reference.PlayerSaveData.WarpCapsules.Amount);

            upgradeShip.AddParam("creditsBalance", playerSaveDataService.Reference.PlayerSaveData.Credits.Amount);

            if (wasUsingReady)
            {
                upgradeShip.AddParam("instantUpdgradeCost", instantUpgradeCost);
                upgradeShip.AddParam("upgradeCost", 0);
            }
            else
            {
                upgradeShip.AddParam("instantUpdgradeCost", 0);
                upgradeShip.AddParam("upgradeCost", upgradeCost);
            }

            gameAnalyticsService.Reference.RecordEvent(upgradeShip);
        }

        /// <summary>
        /// Both price labels and both interactable states are recomputed on each call, so coin
        /// changes show up at the panel's next refresh.
        /// </summary>
        void UpdateButtons()
        {
            int upgradePrice = abilityUpgrade.GetCost();

            upgradeButtonCoinText.text = upgradePrice.ToString();
            readyButtonCoinText.text = readyCost.ToString();

            upgradeButton.SetInteractableIncludingChildren(CanUpgrade());
            readyButton.SetInteractableIncludingChildren(CanCompleteUpgrade());
        }

        /// <summary>
        /// Depends on coins only. Whether an upgrade is running controls this button's visibility
        /// in UpdateProgress, not whether it can be pressed.
        /// </summary>
        bool CanCompleteUpgrade()
        {
            if (playerSaveDataService.Reference.PlayerSaveData.Coins.HasAmount(readyCost) == false)
                return false;

            return true;
        }

        /// <summary>
        /// Besides checking coins, refuses while any ability on the same ship is upgrading, so only
        /// one upgrade per ship can be started at a time.
        /// </summary>
        bool CanUpgrade()
        {
            int upgradePrice = abilityUpgrade.GetCost();

            if (playerSaveDataService.Reference.PlayerSaveData.Coins.HasAmount(upgradePrice) == false)
                return false;

            if (abilityUpgradeFactory.Reference.IsPerformingAnyUpgradeOnShip(playerShipType))
                return false;

            return true;
        }

        /// <summary>
        /// While an upgrade runs, the next-upgrade text and buy button give way to the countdown
        /// and finish button, and the block after the current level is marked as projected.
        /// Otherwise the countdown is hidden, and once the ability is maxed out the next-upgrade
        /// text and buy button are hidden too.
        /// </summary>
        public void UpdateProgress()
        {
            progressDisplay.SetProgress(abilityUpgrade.GetCurrentLevel());

            completeNowText.gameObject.SetActive(abilityUpgrade.IsUpgrading());

            if (abilityUpgrade.IsUpgrading())
            {
                nextUpgradeContentsText.gameObject.SetActive(false);

                upgradeTimeText.gameObject.SetActive(true);
                upgradeButton.gameObject.SetActive(false);
                readyButton.gameObject.SetActive(true);
                progressDisplay.SetProjectedProgress(abilityUpgrade.GetCurrentLevel() + 1);
                upgradeTimeText.SetParametersHandler(UpgradeTimeTextParameterHandler);
            }
            else
            {
                upgradeTimeText.gameObject.SetActive(false);
                nextUpgradeContentsText.gameObject.SetActive(!abilityUpgrade.IsMaxedOut());
                upgradeButton.gameObject.SetActive(!abilityUpgrade.IsMaxedOut());
                readyButton.gameObject.SetActive(false);

                if (!abilityUpgrade.IsMaxedOut())
                    nextUpgradeText.SetParametersHandler(NextUpgradeParameter);
            }

            UpdateButtons();
        }

        /// <summary>
        /// UpgradeText is upper-cased before the lookup, so the localization key is used in upper
        /// case.
        /// </summary>
        string[] NextUpgradeParameter()
        {
            string upgradeText = localizationService.Reference.GetString(abilityUpgrade.GetNextValue().UpgradeText.ToUpper());
            return new string[] { upgradeText };
        }

        public void UpdateBlink(bool blink)
        {
            progressDisplay.Blink(blink);
        }

        /// <summary>
        /// Seconds remaining are cut to an int and formatted as hours, minutes and seconds; for
        /// example, 3725 seconds gives 01:02:05.
        /// </summary>
        string[] UpgradeTimeTextParameterHandler()
        {
            TimeSpan timeSpan = new TimeSpan(0, 0, (int)abilityUpgrade.GetSecondsRemaining());
            return new string[] { string.Format("{0:hh\\:mm\\:ss}", timeSpan) };
        }

        /// <summary>
        /// The copy goes under the template's parent with worldPositionStays false, so it keeps its
        /// local layout inside the same container. It is returned uninitialized.
        /// </summary>
        public static UpgradeEntryUI Clone(UpgradeEntryUI clonefrom)
        {
            GameObject go = Instantiate(clonefrom.gameObject);
            go.transform.SetParent(clonefrom.transform.parent, false);

            return go.GetComponent<UpgradeEntryUI>();
        }
    }
}
