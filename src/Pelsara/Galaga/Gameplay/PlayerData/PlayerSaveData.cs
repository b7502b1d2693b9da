using System;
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
    /// tutorials and settings.
    /// </summary>
    [Serializable]
    public class PlayerSaveData : IPlayerSaveData
    {
        [SerializeField]
        private Currency coins = new Currency();

        [SerializeField]
        private Currency credits = new Currency();

        [SerializeField]
        private Currency warpCapsules = new Currency();

        [SerializeField]
        private MissionData missionData = new MissionData();

        // TODO PlayerSaveData.MapleSectorData: created by the save data service (its constructor needs ConfigService).
        [SerializeField]
        private MapleSectorData mapleSectorData;

        [SerializeField]
        private long installDate = DateTime.Now.Ticks;

        public Currency Coins { get { return coins; } }
        public Currency Credits { get { return credits; } }
        public Currency WarpCapsules { get { return warpCapsules; } }
        public MissionData MissionData { get { return missionData; } }
        public MapleSectorData MapleSectorData { get { return mapleSectorData; } }
        public DateTime InstallDate { get { return new DateTime(installDate); } }

        public string MovementTypeName
        {
            get
            {
                // TODO PlayerSaveData.MovementTypeName: the name of the chosen movement type.
                return null;
            }
        }

        public float MovementSensitivityRounded
        {
            get
            {
                // TODO PlayerSaveData.MovementSensitivityRounded: the chosen movement sensitivity, rounded.
                return 0f;
            }
        }

        public ProductStatus GetProductStatus(ProductID id)
        {
            // TODO PlayerSaveData.GetProductStatus: the saved status of the product.
            throw new NotImplementedException();
        }

        public void SetProductStatus(ProductID id, ProductStatus status)
        {
            // TODO PlayerSaveData.SetProductStatus: save the status of the product.
            throw new NotImplementedException();
        }

        public bool HasPurchasedAnythingWithMoney()
        {
            // TODO PlayerSaveData.HasPurchasedAnythingWithMoney: whether any product was bought with money.
            throw new NotImplementedException();
        }

        public bool IsTutorialCompleted(TutorialType type)
        {
            // TODO PlayerSaveData.IsTutorialCompleted: whether the tutorial is saved as completed.
            throw new NotImplementedException();
        }
    }
}
