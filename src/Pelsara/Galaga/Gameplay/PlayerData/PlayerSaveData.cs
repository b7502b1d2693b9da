/*
 * Holds the whole save as one serializable object whose fields all start with defaults, so a
 * freshly constructed instance is already a valid empty save. Lookups over products and ability
 * upgrades are linear searches of lists of small entry classes. SetProductStatus and
 * GetUpgradeableData add an entry the first time a key is used, so reading an unknown key falls
 * back to a default. The getters hand out the stored Currency, MissionData and UpgradeableData
 * objects themselves, so callers change the save by changing those objects.
 */
using System;
using System.Collections.Generic;
using Pelsara.Galaga.Gameplay.Abilities;
using Pelsara.Galaga.Gameplay.Ship;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Galaga.Metagame.Currency;
using Pelsara.Galaga.Metagame.Maples;
using Pelsara.Galaga.Metagame.Missions;
using Pelsara.Galaga.Tutorials;
using Pelsara.Implementation.InAppPurchases.Products;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.PlayerData
{
    /// <summary>
    /// Everything saved for the player: currencies, the daily mission and maples, purchases,
    /// tutorials, the selected ship, the upgrades and settings.
    /// </summary>
    [Serializable]
    public class PlayerSaveData : IPlayerSaveData
    {
        /// <summary>
        /// The saved status of one product; products not listed are Unobtained.
        /// </summary>
        [Serializable]
        public class ProductStatusData
        {
            public ProductID productID;
            public ProductStatus status;
        }

        /// <summary>
        /// The saved upgrade state of one ability of one ship.
        /// </summary>
        [Serializable]
        public class AbilityUpgradeData
        {
            public PlayerShipType playerShipType;
            public AbilityType abilityType;
            /// <summary>
            /// Starts at level 0 with bought time 0, which is how a never-bought ability reads.
            /// </summary>
            public UpgradeableData upgradeableData = new UpgradeableData();
        }

        [SerializeField]
        private Currency coins = new Currency();

        /// <summary>
        /// Credits is not part of IPlayerSaveData, so code that holds only the interface sees coins
        /// and warp capsules but not credits.
        /// </summary>
        [SerializeField]
        private Currency credits = new Currency();

        [SerializeField]
        private Currency warpCapsules = new Currency();

        [SerializeField]
        private MissionData missionData = new MissionData();

        /// <summary>
        /// Created by the save data service, because its constructor reads the config.
        /// </summary>
        [SerializeField]
        private MapleSectorData mapleSectorData;

        /// <summary>
        /// Set to the local time, in ticks, when the object is constructed; InstallDate turns the
        /// ticks back into a DateTime.
        /// </summary>
        [SerializeField]
        private long installDate = DateTime.Now.Ticks;

        [SerializeField]
        private PlayerShipType selectedPlayerShipType = PlayerShipType.Galaga;

        [SerializeField]
        private List<ProductStatusData> productStatuses = new List<ProductStatusData>();

        [SerializeField]
        private List<TutorialType> completedTutorials = new List<TutorialType>();

        [SerializeField]
        private List<AbilityUpgradeData> abilityUpgrades = new List<AbilityUpgradeData>();

        [SerializeField]
        private MovementTypes movementType = MovementTypes.Relative;

        /// <summary>
        /// Kept unrounded; MovementSensitivityRounded rounds half to even through Math.Round, so
        /// 1.25 is reported as 1.2.
        /// </summary>
        [SerializeField]
        private float movementSensitivity = 1f;

        public Currency Coins { get { return coins; } }
        public Currency Credits { get { return credits; } }
        public Currency WarpCapsules { get { return warpCapsules; } }
        public MissionData MissionData { get { return missionData; } }

        public MapleSectorData MapleSectorData
        {
            get { return mapleSectorData; }
            set { mapleSectorData = value; }
        }

        public DateTime InstallDate { get { return new DateTime(installDate); } }

        public PlayerShipType SelectedPlayerShipType
        {
            get { return selectedPlayerShipType; }
            set { selectedPlayerShipType = value; }
        }

        /// <summary>
        /// The enum member's name, for example "Relative" for the default.
        /// </summary>
        public string MovementTypeName { get { return movementType.ToString(); } }

        /// <summary>
        /// The sensitivity to one decimal, as analytics reports it.
        /// </summary>
        public float MovementSensitivityRounded { get { return (float)Math.Round(movementSensitivity, 1); } }

        public ProductStatus GetProductStatus(ProductID id)
        {
            // Linear search; when several entries share the ID, the first one found decides.
            ProductStatusData data = productStatuses.Find(entry => entry.productID == id);
            return data != null ? data.status : ProductStatus.Unobtained;
        }

        public void SetProductStatus(ProductID id, ProductStatus status)
        {
            // Updates an existing entry in place, so this method adds at most one entry per ID;
            // setting the same ID twice leaves one entry holding the second status.
            ProductStatusData data = productStatuses.Find(entry => entry.productID == id);
            if (data == null)
            {
                data = new ProductStatusData { productID = id };
                productStatuses.Add(data);
            }
            data.status = status;
        }

        public bool HasPurchasedAnythingWithMoney()
        {
            // True as long as any entry holds BoughtWithMoney; setting that entry to another
            // status later stops it counting.
            return productStatuses.Exists(entry => entry.status == ProductStatus.BoughtWithMoney);
        }

        public bool IsTutorialCompleted(TutorialType type)
        {
            return completedTutorials.Contains(type);
        }

        /// <summary>
        /// The saved upgrade state of the ship's ability, added (nothing bought) the first time it is asked for.
        /// </summary>
        public UpgradeableData GetUpgradeableData(PlayerShipType ship, AbilityType ability)
        {
            // Matches on both ship and ability, so each ship keeps its own level for the same
            // ability; the returned object is the one stored in the list, so setting its Level or
            // BoughtTime changes the save.
            AbilityUpgradeData data = abilityUpgrades.Find(entry => entry.playerShipType == ship && entry.abilityType == ability);
            if (data == null)
            {
                data = new AbilityUpgradeData { playerShipType = ship, abilityType = ability };
                abilityUpgrades.Add(data);
            }
            return data.upgradeableData;
        }
    }
}
