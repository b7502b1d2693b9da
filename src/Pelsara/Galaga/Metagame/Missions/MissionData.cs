/*
 * Holds a player's saved state for one mission: its ID, start and end times as long values, a
 * progress count and a claimed flag. The fields carry SerializeField, and the properties only read
 * and write them.
 */
using System;
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Missions
{
    public class MissionData
    {
        #region Properties

        [SerializeField]
        string missionID = string.Empty;
        [SerializeField]
        long startTime;
        [SerializeField]
        long endTime;
        [SerializeField]
        int progress;
        [SerializeField]
        bool claimed;

        #endregion
        
        public string MissionID
        {
            get
            {
                return missionID;
            }

            set
            {
                missionID = value;
            }
        }

        public long StartTime
        {
            get
            {
                return startTime;
            }

            set
            {
                startTime = value;
            }
        }

        public long EndTime
        {
            get
            {
                return endTime;
            }

            set
            {
                endTime = value;
            }
        }

        public int Progress
        {
            get
            {
                return progress;
            }

            set
            {
                progress = value;
            }
        }

        public bool Claimed
        {
            get
            {
                return claimed;
            }

            set
            {
                claimed = value;
            }
        }
    }
}
