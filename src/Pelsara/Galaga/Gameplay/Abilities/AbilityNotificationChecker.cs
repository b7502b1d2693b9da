/*
 * Counts unseen finished upgrades by asking the ability upgrade factory for each ship type's
 * upgrade list and testing each entry's HasNotification, which holds once a bought level has
 * stopped timing out but its bought time has not yet been cleared.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.Ship.Player;

namespace Pelsara.Galaga.Gameplay.Abilities
{
    /// <summary>
    /// Counts the finished upgrades the player has not seen yet, over every ship.
    /// </summary>
    public class AbilityNotificationChecker
    {
        private ServiceReference<AbilityUpgradeFactory> abilityUpgradeFactory;

        public int GetAbilityNotificationCount()
        {
            int count = 0;
            foreach (PlayerShipType ship in Enum.GetValues(typeof(PlayerShipType)))
            {
                foreach (AbilityUpgrade upgrade in abilityUpgradeFactory.Reference.GetAbilities(ship))
                {
                    if (upgrade.HasNotification())
                    {
                        count++;
                    }
                }
            }
            // Zero when no ship has a finished, unseen upgrade.
            return count;
        }
    }
}
