/*
 * Schedules reminders when the app pauses or quits and cancels them when it resumes. The
 * constructor subscribes to those application events and clears anything pending.
 * ScheduleNotifications clears first and honours a Notifications PlayerPrefs flag. It then
 * schedules one notification for each upgrading ability of each ship type, one for the free chest
 * unless it is ready, and one for the maple reset. All scheduling goes through
 * ScheduleLocalNotificationWithID, which casts the provider to AndroidNotificationProvider.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Localization;
using Pelsara.Framework.Utilities;
using Pelsara.Galaga.Data.Abilities;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Abilities;
using Pelsara.Galaga.Gameplay.FreeRewardChest;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Galaga.Metagame.Maples;
using System;
using System.Collections.Generic;

using UnityEngine;
namespace Pelsara.Galaga.Notifications
{
    public class GalagaNotificationController : NotificationController
    {
        #region Constants

        private const string NOTIFICATION_UPGRADE_READY_KEY = "NotificationUpgradeReady";
        private const string NOTIFICATION_UPGRADE_MESSAGE_KEY = "NotificationUpgradeMessage";

        private const string NOTIFICATION_GACHA_READY_KEY = "NotificationFreeChestReady";
        private const string NOTIFICATION_GACHA_READY_MESSAGE = "NotificationFreeChestMessage";

        private const string NOTIFICATION_WEEK_REMINDER_KEY = "NotificationWeekReminderReady";
        private const string NOTIFICATION_WEEK_REMINDER_MESSAGE = "NotificationWeekReminderMessage";

        private const string NOTIFICATION_MAPLES_SPOTTED_KEY = "NotificationMaplesSpottedReady";
        private const string NOTIFICATION_MAPLES_SPOTTED_MESSAGE = "NotificationMaplesSpottedMessage";


        #endregion

        #region Properties
        
        private ServiceReference<ApplicationServices> applicationServices;
        
        private ServiceReference<GameDataController> gameDataController;
        private ServiceReference<AbilityUpgradeFactory> abilityUpgradeFactory;
        private ServiceReference<ConfigService> configService;
        private ServiceReference<ILocalizationService> localizationService;
        private ServiceReference<FreeRewardChestService> freeRewardChestService;
        private ServiceReference<MapleSpawningService> mapleSpawningService;

        #endregion

        #region CONSTRUCTOR

        public GalagaNotificationController() : base()
        {
            applicationServices.Reference.OnApplicationPauseEvent += OnApplicationPause;
            applicationServices.Reference.OnApplicationQuitEvent += OnApplicationQuit;

            // Clears notifications left from an earlier session as soon as the controller is
            // built.
            CancelAllNotifications();
        } 

        #endregion

        #region Methods

        private void OnApplicationQuit()
        {
            ScheduleNotifications();
        }
        
        private void OnApplicationPause(bool isPaused)
        {
            // Notifications are scheduled when the app pauses and cancelled when it resumes, so
            // they are pending only while the app is in the background.
            if (isPaused)
                ScheduleNotifications();
            else
                CancelAllNotifications();
        }

        private void ScheduleFreeChestNotification()
        {
            string NotificationTitle = localizationService.Reference.GetString(NOTIFICATION_GACHA_READY_KEY);
            string NotificationMessage = localizationService.Reference.GetString(NOTIFICATION_GACHA_READY_MESSAGE);

            FreeRewardChest chest = freeRewardChestService.Reference.FreeRewardChest;
            // A chest that is already ready gets no notification; otherwise one fires after the
            // chest's remaining time.
            if(chest.IsReady())
            {
                return;
            }

            ScheduleLocalNotificationWithID(chest.GetTimeRemaining(), NotificationTitle, NotificationMessage, BaseNotificationProvider.FREE_GACHA_NOTIFICATION_ID, BaseNotificationProvider.FREE_GACHA_NOTIFICATION_GROUP_KEY);
        }

        private void ScheduleMaplesSpottedNotification()
        {
            string notificationTitle = localizationService.Reference.GetString(NOTIFICATION_MAPLES_SPOTTED_KEY);
            string notificationMessage = localizationService.Reference.GetString(NOTIFICATION_MAPLES_SPOTTED_MESSAGE);

            // The maple notification is always scheduled, at the time left until the spawning
            // service resets.
            ScheduleLocalNotificationWithID(mapleSpawningService.Reference.GetTimeUntilReset(), notificationTitle, notificationMessage, BaseNotificationProvider.MAPLES_SPOTTED_NOTIFICATION_ID, BaseNotificationProvider.MAPLES_SPOTTED_NOTIFICATION_GROUP_KEY);   
        }

        private void ScheduleNotifications()
        {
            // Scheduling starts from an empty slate, so with the flag off nothing stays pending.
            CancelAllNotifications();

            // Missing key defaults to true, so notifications are on until the player turns them
            // off.
            bool notifications = PlayerPrefsUtility.GetBool("Notifications", true);

            if (!notifications)
                return;

            // Every defined PlayerShipType value is checked, so each ship's running upgrades are
            // covered.
            PlayerShipType[] AllShips = (PlayerShipType[])Enum.GetValues(typeof(PlayerShipType));
            Dictionary<PlayerShipType, List<AbilityUpgrade>> RunningUpgrades = GetRunningUpgrades(AllShips);

            foreach (KeyValuePair<PlayerShipType, List<AbilityUpgrade>> shipUpgrades in RunningUpgrades)
            {
                foreach (AbilityUpgrade ability in shipUpgrades.Value)
                {
                    string abilityName = ability.AbilityConfig.AbilityName;
                    string AbilityNameString = localizationService.Reference.GetString(abilityName);

                    string NotificationTitle = localizationService.Reference.GetString(NOTIFICATION_UPGRADE_READY_KEY);
                    string NotificationMessage = localizationService.Reference.GetString(NOTIFICATION_UPGRADE_MESSAGE_KEY);

                    // The localized message is a format template whose {0} receives the localized
                    // ability name.
                    NotificationMessage = string.Format(NotificationMessage, AbilityNameString);

                    // Seconds remaining are truncated to an int; for example 3725.6 becomes a
                    // delay of 1 hour, 2 minutes and 5 seconds. Every upgrade uses the same ID and
                    // group key.
                    ScheduleLocalNotificationWithID(new TimeSpan(0, 0, (int)ability.GetSecondsRemaining()), NotificationTitle, NotificationMessage,
                       BaseNotificationProvider.UPGRADE_NOTIFICATION_ID, BaseNotificationProvider.UPGRADE_NOTIFICATION_GROUP_KEY);
                }
            }

            ScheduleFreeChestNotification();
            ScheduleMaplesSpottedNotification();

        }

        public void ScheduleLocalNotificationWithID(TimeSpan timeFromNow, string targetTitle, string targetMessage, int id, string groupKey)
        {
            // The direct cast throws if the provider is any other type; the base constructor
            // creates an AndroidNotificationProvider, which satisfies it.
            AndroidNotificationProvider provider = (AndroidNotificationProvider)notificationProvider;
            provider.ScheduleLocalAndroidNotification(timeFromNow, targetTitle, targetMessage, id, groupKey);
        }

        private int GetNotificationID(PlayerShipType targetShipType, AbilityType abilityType)
        {
            // Combines ship and ability into one number; for example ship 2 and ability 15 give
            // 20015. Pairs stay distinct while ability values are below 10000.
            return ((int)targetShipType * 10000) + ((int)abilityType);
        }

        List<int> GetRunningUpgradesID(params PlayerShipType[] targetPlayerShipTypes)
        {
            List<int> IDList = new List<int>();
            Dictionary<PlayerShipType, List<AbilityUpgrade>> dict = GetRunningUpgrades(targetPlayerShipTypes);
            foreach (KeyValuePair<PlayerShipType, List<AbilityUpgrade>> shipUpgrades in dict)
            {
                for (int i = 0; i < shipUpgrades.Value.Count; i++)
                {
                    AbilityUpgrade ability = shipUpgrades.Value[i];
                    // Gives one ID per running upgrade, in the dictionary's iteration order.
                    IDList.Add(GetNotificationID(shipUpgrades.Key, ability.AbilityConfig.GetAbilityType()));
                }
            }

            return IDList;
        }

        /// <summary>
        /// Returns an entry, possibly an empty list, for each requested ship type. Repeated types
        /// in the input share one entry.
        /// </summary>
        Dictionary<PlayerShipType, List<AbilityUpgrade>> GetRunningUpgrades(params PlayerShipType[] targetPlayerShipTypes)
        {
            Dictionary<PlayerShipType, List<AbilityUpgrade>> runningUpgrades = new Dictionary<PlayerShipType, List<AbilityUpgrade>>();

            for (int i = 0; i < targetPlayerShipTypes.Length; i++)
            {
                PlayerShipType playerShipType = targetPlayerShipTypes[i];
                if (!runningUpgrades.ContainsKey(playerShipType))
                {
                    runningUpgrades.Add(playerShipType, new List<AbilityUpgrade>());
                }

                //playerShipConfig is never null. If type doesn't exist, we will have an exception anyway
                Data.PlayerShipConfig playerShipConfig = configService.Reference.Config.PlayerShipsConfig.GetPlayerShipConfig(playerShipType);

                //Check specific abilities
                for (int j = 0; j < playerShipConfig.AbilityTypes.Length; j++)
                {
                    AbilityType abilityType = playerShipConfig.AbilityTypes[j];
                    AbilityUpgrade abilityUpgrade = abilityUpgradeFactory.Reference.GetAbility(playerShipConfig.PlayerShipType, abilityType);
                    // Only abilities that are currently upgrading are listed, and the Contains
                    // check stops an ability from being added twice.
                    if (abilityUpgrade.IsUpgrading() && !runningUpgrades[playerShipType].Contains(abilityUpgrade))
                    {
                        runningUpgrades[playerShipType].Add(abilityUpgrade);
                    }

                    //Check General Upgrade ability too
                    AbilityType GeneralUpgradeAbility = playerShipConfig.GeneralUpgradeAbility;
                    AbilityUpgrade GeneralAbilityUpgrade = abilityUpgradeFactory.Reference.GetAbility(playerShipConfig.PlayerShipType, GeneralUpgradeAbility);

                    if (GeneralAbilityUpgrade.IsUpgrading() && !runningUpgrades[playerShipType].Contains(GeneralAbilityUpgrade))
                    {
                        runningUpgrades[playerShipType].Add(GeneralAbilityUpgrade);
                    }
                }
            }

            return runningUpgrades;
        }
        #endregion
    }
}
