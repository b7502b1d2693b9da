/*
 * Builds the Mission object for a mission ID. It looks up that ID's config in the loaded config,
 * takes the player's saved MissionData, and chooses the Mission subclass from the type the config
 * reports. Every mission built here is handed the same MissionData object from the player save
 * data.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Galaga.Data.Missions;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Warping;
using System;
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Missions
{
    public class MissionFactory
    {
        #region Properties

        private ServiceReference<ConfigService> configService;
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService;

        #endregion

        #region Public

        public Mission GetMission(string missionID)
        {
            Data.Missions.MissionsConfig missionsConfig = configService.Reference.Config.MissionsConfig;
            GenericMissionConfig missionConfig = missionsConfig.GetMissionConfig(missionID);
            MissionData missionData = playerSaveDataService.Reference.PlayerSaveData.MissionData;

            Mission.Type missionType = missionConfig.GetMissionType();

            switch (missionType)
            {
                case Mission.Type.Kill:
                    // The as casts give the subclass null when the config's actual class differs
                    // from the type it reports.
                    return new KillMission(missionData, missionConfig as KillMissionConfig);

                case Mission.Type.Collect:
                    return new CollectMission(missionData, missionConfig as CollectMissionConfig);

                case Mission.Type.RescueFriend:
                    return new RescueFriendMission(missionData, missionConfig as RescueFriendMissionConfig);

                default:
                    // Any type other than Kill, Collect or RescueFriend throws here.
                    throw new Exception(string.Format("Mission type {0} not supported", missionType));
            }
        }

        #endregion
    }
}
