/*
 * Holds the game's tuning values as private serialized fields of a ScriptableObject and hands each
 * out through a getter-only property, so callers can read them but not reassign them. ConfigLoader
 * fills such fields by name from JSON. When the JSON leaves out a nested config whose type is
 * marked [Serializable], as AbilitiesConfig is, ConfigLoader creates it empty.
 */
using Pelsara.Galaga.Data.Abilities;
using Pelsara.Galaga.Data.Gacha;
using Pelsara.Galaga.Data.Maple;
using Pelsara.Galaga.Data.Missions;
using UnityEngine;

namespace Pelsara.Galaga.Data
{
    /// <summary>
    /// The game's configuration: rewards, offers, maples, missions, ships and abilities.
    /// </summary>
    public class Config : ScriptableObject
    {
        /// <summary>
        /// Each field name is the JSON key that ConfigLoader matches, case-sensitively. If a field
        /// is renamed, its value stays at the default and only a warning is logged for the old key.
        /// </summary>
        [SerializeField]
        private int upgradesExtraMinCoinAmount;

        [SerializeField]
        private int upgradesExtraMaxCoinAmount;

        [SerializeField]
        private int upgradesExtraMinCapsulesAmount;

        [SerializeField]
        private int upgradesExtraMaxCapsulesAmount;

        /// <summary>
        /// This is a float, so fractional hours are allowed: 1.5 means 90 minutes.
        /// </summary>
        [SerializeField]
        private float limitedOfferTimeInHours;

        [SerializeField]
        private int welcomePackCoinAmount;

        [SerializeField]
        private int christmasShipCoinAmount;

        [SerializeField]
        private int christmasShipCapsuleAmount;

        /// <summary>
        /// This is also a float, so 0.25 gives a 15-minute cooldown.
        /// </summary>
        [SerializeField]
        private float freeRewardChestCooldownInHours;

        /// <summary>
        /// When ConfigLoader reads these nested configs from JSON, it builds each one in place, and
        /// any arrays and strings they leave out are filled empty.
        /// </summary>
        [SerializeField]
        private GachaItemsConfig gachaItemsConfig;

        [SerializeField]
        private MapleSpawningConfig mapleSpawningConfig;

        [SerializeField]
        private MissionsConfig missionsConfig;

        [SerializeField]
        private PlayerShipsConfig playerShipsConfig;

        [SerializeField]
        private AbilitiesConfig abilitiesConfig;

        /// <summary>
        /// The extra reward amounts are drawn with the int Random.Range, so each maximum is excluded.
        /// </summary>
        public int UpgradesExtraMinCoinAmount { get { return upgradesExtraMinCoinAmount; } }
        public int UpgradesExtraMaxCoinAmount { get { return upgradesExtraMaxCoinAmount; } }
        public int UpgradesExtraMinCapsulesAmount { get { return upgradesExtraMinCapsulesAmount; } }
        public int UpgradesExtraMaxCapsulesAmount { get { return upgradesExtraMaxCapsulesAmount; } }

        /// <summary>
        /// Hours after install during which the welcome pack is offered.
        /// </summary>
        public float LimitedOfferTimeInHours { get { return limitedOfferTimeInHours; } }
        public int WelcomePackCoinAmount { get { return welcomePackCoinAmount; } }
        public int ChristmasShipCoinAmount { get { return christmasShipCoinAmount; } }
        public int ChristmasShipCapsuleAmount { get { return christmasShipCapsuleAmount; } }

        /// <summary>
        /// Hours after install until the free reward chest is ready.
        /// </summary>
        public float FreeRewardChestCooldownInHours { get { return freeRewardChestCooldownInHours; } }

        public GachaItemsConfig GachaItemsConfig { get { return gachaItemsConfig; } }
        public MapleSpawningConfig MapleSpawningConfig { get { return mapleSpawningConfig; } }
        public MissionsConfig MissionsConfig { get { return missionsConfig; } }
        public PlayerShipsConfig PlayerShipsConfig { get { return playerShipsConfig; } }
        public AbilitiesConfig AbilitiesConfig { get { return abilitiesConfig; } }
    }
}
