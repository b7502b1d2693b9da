/*
 * Defines the collect mission: the shared mission fields from GenericMissionConfig plus a
 * CollectMissionDataConfig holding the pickup type and the amount, all filled by Unity
 * serialization.
 */
using System;
using Pelsara.Galaga.Gameplay.Pickups;
using Pelsara.Galaga.Metagame.Missions;
using UnityEngine;

namespace Pelsara.Galaga.Data.Missions
{
    [Serializable]
    public class CollectMissionConfig : GenericMissionConfig
    {
        [SerializeField]
        private CollectMissionDataConfig missionDataConfig;

        public CollectMissionDataConfig MissionDataConfig { get { return missionDataConfig; } }

        /// <summary>
        /// Returns a fixed Collect tag, so code holding only a GenericMissionConfig can tell which
        /// kind of mission data this one carries.
        /// </summary>
        public override Mission.Type GetMissionType()
        {
            return Mission.Type.Collect;
        }
    }

    /// <summary>
    /// Collect this many pickups of this type.
    /// </summary>
    [Serializable]
    public class CollectMissionDataConfig
    {
        [SerializeField]
        private PickUpType pickUpType;

        [SerializeField]
        private int amountToCollect;

        public PickUpType PickUpType { get { return pickUpType; } }
        public int AmountToCollect { get { return amountToCollect; } }
    }
}
