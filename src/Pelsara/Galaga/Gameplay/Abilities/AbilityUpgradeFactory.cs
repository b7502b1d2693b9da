using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Data.Abilities;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Ship.Player;

namespace Pelsara.Galaga.Gameplay.Abilities
{
    /// <summary>
    /// Gives the ability upgrades of each ship, built from the config and the player's save data. The
    /// same upgrade object is handed out for a ship and ability until the save data is loaded again.
    /// </summary>
    public class AbilityUpgradeFactory
    {
        private ServiceReference<ConfigService> configService;
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService;

        private readonly Dictionary<KeyValuePair<PlayerShipType, AbilityType>, AbilityUpgrade> upgrades = new Dictionary<KeyValuePair<PlayerShipType, AbilityType>, AbilityUpgrade>();
        private PlayerSaveData upgradesSaveData;

        public AbilityUpgrade GetAbility(PlayerShipType ship, AbilityType ability)
        {
            PlayerSaveData saveData = playerSaveDataService.Reference.PlayerSaveData;
            if (saveData != upgradesSaveData)
            {
                upgrades.Clear();
                upgradesSaveData = saveData;
            }

            var key = new KeyValuePair<PlayerShipType, AbilityType>(ship, ability);
            AbilityUpgrade upgrade;
            if (!upgrades.TryGetValue(key, out upgrade))
            {
                AbilityConfig abilityConfig = configService.Reference.Config.AbilitiesConfig.GetAbilityConfig(ability);
                upgrade = new AbilityUpgrade(abilityConfig, abilityConfig.UpgradeableConfig, saveData.GetUpgradeableData(ship, ability));
                upgrades.Add(key, upgrade);
            }
            return upgrade;
        }

        /// <summary>
        /// The ship's ability upgrades followed by its general upgrade, as the upgrade screen lists them.
        /// </summary>
        public List<AbilityUpgrade> GetAbilities(PlayerShipType ship)
        {
            PlayerShipConfig shipConfig = configService.Reference.Config.PlayerShipsConfig.GetPlayerShipConfig(ship);
            var abilities = new List<AbilityUpgrade>();
            foreach (AbilityType ability in shipConfig.AbilityTypes)
            {
                abilities.Add(GetAbility(ship, ability));
            }
            if (shipConfig.GeneralUpgradeAbility != AbilityType.None)
            {
                abilities.Add(GetAbility(ship, shipConfig.GeneralUpgradeAbility));
            }
            return abilities;
        }

        /// <summary>
        /// The lowest price of the ship's upgrades that are not maxed out; int.MaxValue when all are.
        /// </summary>
        public int GetCheapestUpgradePrice(PlayerShipType ship)
        {
            int cheapest = int.MaxValue;
            foreach (AbilityUpgrade upgrade in GetAbilities(ship))
            {
                if (!upgrade.IsMaxedOut() && upgrade.GetCost() < cheapest)
                {
                    cheapest = upgrade.GetCost();
                }
            }
            return cheapest;
        }

        public bool IsPerformingAnyUpgradeOnShip(PlayerShipType ship)
        {
            return GetAbilities(ship).Exists(upgrade => upgrade.IsUpgrading());
        }
    }
}
