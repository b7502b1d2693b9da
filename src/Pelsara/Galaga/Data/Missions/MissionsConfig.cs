/*
 * Holds the daily missions in three serialized arrays, one per mission kind, and answers two
 * queries over all of them: a lookup by ID and a random pick among the missions unlocked at a
 * sector. Both queries walk the arrays in the same kill, collect, rescue order, and both throw if
 * any of the three arrays is left null.
 */
using System;
using System.Collections.Generic;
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
            // The first match wins, so an ID repeated across kinds resolves to the kill mission
            // first, then the collect mission.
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
            List<string> candidates = new List<string>();
            AddAvailable(candidates, killMissionConfigs, sector);
            AddAvailable(candidates, collectMissionConfigs, sector);
            AddAvailable(candidates, rescueFriendMissionConfigs, sector);
            // Example: at sector 2, with missions unlocking at 0, 1 and 3, two IDs qualify; if the
            // last mission is one of them, removing it leaves the other as a certain pick. A
            // single candidate is kept, so that mission can repeat. Remove drops only the first
            // equal ID.
            if (candidates.Count > 1)
                candidates.Remove(lastMissionID);
            // The integer Random.Range excludes its maximum, so the index runs from 0 to Count-1;
            // with no candidate it returns 0 and the indexing throws.
            return candidates[UnityEngine.Random.Range(0, candidates.Count)];
        }

        private static void AddAvailable(List<string> candidates, GenericMissionConfig[] missionConfigs, int sector)
        {
            for (int i = 0; i < missionConfigs.Length; i++)
            {
                // The comparison is inclusive, so a mission with AvailableFromSector 0 is offered
                // from sector 0 on.
                if (missionConfigs[i].AvailableFromSector <= sector)
                    candidates.Add(missionConfigs[i].MissionID);
            }
        }
    }
}
