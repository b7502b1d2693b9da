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

        /// <summary>
        /// The first sector, zero-based, at which the mission is handed out.
        /// </summary>
        [SerializeField]
        private int availableFromSector;

        [SerializeField]
        private string localizationKey;

        /// <summary>
        /// Keys for the themes whose text differs, indexed by GameTheme; empty entries use localizationKey.
        /// </summary>
        [SerializeField]
        private string[] themeLocalizationKeys;

        public string MissionID { get { return missionID; } }
        public MissionVisualizer MissionVisualizer { get { return missionVisualizer; } }
        public int AvailableFromSector { get { return availableFromSector; } }

        public abstract Mission.Type GetMissionType();

        /// <summary>
        /// The localization key of the mission text for the theme.
        /// </summary>
        public string GetLocalizationKey(GameTheme theme)
        {
            int index = (int)theme;
            if (themeLocalizationKeys != null && index < themeLocalizationKeys.Length && !string.IsNullOrEmpty(themeLocalizationKeys[index]))
                return themeLocalizationKeys[index];
            return localizationKey;
        }
    }
}
