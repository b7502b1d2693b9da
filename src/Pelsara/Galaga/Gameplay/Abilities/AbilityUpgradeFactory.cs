using System.Collections.Generic;
using Pelsara.Galaga.Gameplay.Ship.Player;

namespace Pelsara.Galaga.Gameplay.Abilities
{
    /// <summary>
    /// Gives the ability upgrades of each ship, built from the config and the player's save data.
    /// </summary>
    public class AbilityUpgradeFactory
    {
        public AbilityUpgrade GetAbility(PlayerShipType ship, AbilityType ability)
        {
            // TODO AbilityUpgradeFactory.GetAbility: the upgrade of the ship's ability.
            throw new System.NotImplementedException();
        }

        public List<AbilityUpgrade> GetAbilities(PlayerShipType ship)
        {
            // TODO AbilityUpgradeFactory.GetAbilities: the upgrades of all the ship's abilities.
            throw new System.NotImplementedException();
        }

        public int GetCheapestUpgradePrice(PlayerShipType ship)
        {
            // TODO AbilityUpgradeFactory.GetCheapestUpgradePrice: the lowest price among the ship's upgrades.
            throw new System.NotImplementedException();
        }

        public bool IsPerformingAnyUpgradeOnShip(PlayerShipType ship)
        {
            // TODO AbilityUpgradeFactory.IsPerformingAnyUpgradeOnShip: whether any of the ship's upgrades is running.
            throw new System.NotImplementedException();
        }
    }
}
