using System;
using Pelsara.Galaga.Gameplay.Abilities;
using Pelsara.Galaga.Gameplay.Ship.Player;
using UnityEngine;

namespace Pelsara.Galaga.Data
{
    /// <summary>
    /// A player ship: its type, its name key, its abilities and the ability its general upgrade
    /// improves.
    /// </summary>
    [Serializable]
    public class PlayerShipConfig
    {
        [SerializeField]
        private PlayerShipType playerShipType;

        [SerializeField]
        private string name;

        [SerializeField]
        private AbilityType[] abilityTypes;

        [SerializeField]
        private AbilityType generalUpgradeAbility = AbilityType.None;

        public PlayerShipType PlayerShipType { get { return playerShipType; } }

        /// <summary>
        /// A localization key.
        /// </summary>
        public string Name { get { return name; } }
        public AbilityType[] AbilityTypes { get { return abilityTypes; } }
        public AbilityType GeneralUpgradeAbility { get { return generalUpgradeAbility; } }
    }
}
