using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data.Abilities;
using Pelsara.Galaga.Data.Upgradeables;
using Pelsara.Galaga.Gameplay.PlayerData;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Abilities
{
    /// <summary>
    /// The upgrade levels of one ability of one ship: an Upgradeable that knows its ability.
    /// </summary>
    public class AbilityUpgrade : Upgradeable
    {
        private AbilityConfig abilityConfig;
        private UpgradeableConfig upgradeableConfig;
        private UpgradeableData upgradeableData;
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService;

        public AbilityUpgrade(AbilityConfig abilityConfig, UpgradeableConfig upgradeableConfig, UpgradeableData upgradeableData)
            : base(upgradeableConfig, upgradeableData)
        {
            this.abilityConfig = abilityConfig;
            this.upgradeableConfig = upgradeableConfig;
            this.upgradeableData = upgradeableData;
        }

        public AbilityConfig AbilityConfig { get { return abilityConfig; } }

        /// <summary>
        /// True while the last bought level is still timing out.
        /// </summary>
        public bool IsUpgrading()
        {
            return GetTimeRemaining() > 0;
        }

        public long GetSecondsRemaining()
        {
            return GetTimeRemaining();
        }

        /// <summary>
        /// The entry of the level after the last bought one, capped at the max level.
        /// </summary>
        public UpgradeableEntry GetNextValue()
        {
            int nextLevel = Mathf.Min(upgradeableConfig.GetMaxLevel(), upgradeableData.Level + 1);
            return upgradeableConfig.GetUpgradeableEntryForLevel(nextLevel);
        }

        /// <summary>
        /// True when the last bought level finished timing out and the player has not seen it yet.
        /// </summary>
        public bool HasNotification()
        {
            return upgradeableData.BoughtTime != 0 && !IsUpgrading();
        }

        /// <summary>
        /// Marks a finished upgrade as seen, so it no longer counts as a notification: its bought time
        /// is cleared, as ForceReady does, and the save data keeps that.
        /// </summary>
        public void ClearNotification()
        {
            if (HasNotification())
            {
                ForceReady();
                playerSaveDataService.Reference.Save();
            }
        }
    }
}
