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
        /// Marks a finished upgrade as seen, so it no longer counts as a notification.
        /// </summary>
        public void ClearNotification()
        {
            // TODO AbilityUpgrade.ClearNotification: mark the finished upgrade as seen.
            throw new System.NotImplementedException();
        }
    }
}
