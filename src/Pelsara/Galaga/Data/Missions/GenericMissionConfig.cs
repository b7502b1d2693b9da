using System;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Metagame.Missions;
using Pelsara.Galaga.UI.Screens.Missions;
using UnityEngine;

namespace Pelsara.Galaga.Data.Missions
{
    /// <summary>
    /// Base for the configuration of a daily mission: its ID, how it is shown and its text.
    /// </summary>
    [Serializable]
    public abstract class GenericMissionConfig
    {
        [SerializeField]
        private string missionID;

        [SerializeField]
        private MissionVisualizer missionVisualizer;

        public string MissionID { get { return missionID; } }
        public MissionVisualizer MissionVisualizer { get { return missionVisualizer; } }

        public abstract Mission.Type GetMissionType();

        /// <summary>
        /// The localization key of the mission text for the theme.
        /// </summary>
        public string GetLocalizationKey(GameTheme theme)
        {
            // TODO GenericMissionConfig.GetLocalizationKey: the mission text key for the theme.
            throw new NotImplementedException();
        }
    }
}
