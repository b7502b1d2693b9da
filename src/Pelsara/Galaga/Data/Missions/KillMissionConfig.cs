/*
 * Defines the kill mission: the shared mission fields from GenericMissionConfig plus a
 * KillMissionDataConfig holding the enemy type and the amount, all filled by Unity serialization.
 */
using System;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using Pelsara.Galaga.Metagame.Missions;
using UnityEngine;

namespace Pelsara.Galaga.Data.Missions
{
    [Serializable]
    public class KillMissionConfig : GenericMissionConfig
    {
        [SerializeField]
        private KillMissionDataConfig missionDataConfig;

        public KillMissionDataConfig MissionDataConfig { get { return missionDataConfig; } }

        /// <summary>
        /// Returns a fixed Kill tag, so code holding only a GenericMissionConfig can tell which
        /// kind of mission data this one carries.
        /// </summary>
        public override Mission.Type GetMissionType()
        {
            return Mission.Type.Kill;
        }
    }

    /// <summary>
    /// Kill this many enemies of this type.
    /// </summary>
    [Serializable]
    public class KillMissionDataConfig
    {
        [SerializeField]
        private Enemy.Type enemyType;

        [SerializeField]
        private int amountToKill;

        public Enemy.Type EnemyType { get { return enemyType; } }
        public int AmountToKill { get { return amountToKill; } }
    }
}
