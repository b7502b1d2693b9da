using System;
using UnityEngine;

namespace Pelsara.Galaga.Data.Missions
{
    /// <summary>
    /// Every daily mission the game can hand out.
    /// </summary>
    [Serializable]
    public class MissionsConfig
    {
        [SerializeField]
        private KillMissionConfig[] killMissionConfigs;

        [SerializeField]
        private CollectMissionConfig[] collectMissionConfigs;

        [SerializeField]
        private RescueFriendMissionConfig[] rescueFriendMissionConfigs;

        /// <summary>
        /// Null when no mission has that ID.
        /// </summary>
        public GenericMissionConfig GetMissionConfig(string missionID)
        {
            GenericMissionConfig missionConfig = Find(killMissionConfigs, missionID);
            if (missionConfig == null)
                missionConfig = Find(collectMissionConfigs, missionID);
            if (missionConfig == null)
                missionConfig = Find(rescueFriendMissionConfigs, missionID);
            return missionConfig;
        }

        private static GenericMissionConfig Find(GenericMissionConfig[] missionConfigs, string missionID)
        {
            for (int i = 0; i < missionConfigs.Length; i++)
            {
                if (string.Equals(missionConfigs[i].MissionID, missionID))
                    return missionConfigs[i];
            }
            return null;
        }

        /// <summary>
        /// Picks a mission available at the sector, other than the last one when possible.
        /// </summary>
        public string GetRandomMissionID(string lastMissionID, int sector)
        {
            // TODO MissionsConfig.GetRandomMissionID: pick a random mission for the sector, avoiding lastMissionID.
            throw new NotImplementedException();
        }
    }
}
