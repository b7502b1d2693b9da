/*
 * Defines the rescue mission: the shared mission fields from GenericMissionConfig plus a
 * RescueFriendMissionDataConfig holding how many rescues are needed.
 */
using System;
using Pelsara.Galaga.Metagame.Missions;
using UnityEngine;

namespace Pelsara.Galaga.Data.Missions
{
    [Serializable]
    public class RescueFriendMissionConfig : GenericMissionConfig
    {
        [SerializeField]
        private RescueFriendMissionDataConfig missionDataConfig;

        public RescueFriendMissionDataConfig MissionDataConfig { get { return missionDataConfig; } }

        /// <summary>
        /// Returns a fixed RescueFriend tag, so code holding only a GenericMissionConfig can tell
        /// which data this mission carries.
        /// </summary>
        public override Mission.Type GetMissionType()
        {
            return Mission.Type.RescueFriend;
        }
    }

    /// <summary>
    /// Rescue a captured ship this many times.
    /// </summary>
    [Serializable]
    public class RescueFriendMissionDataConfig
    {
        [SerializeField]
        private int amountToRescue;

        public int AmountToRescue { get { return amountToRescue; } }
    }
}
