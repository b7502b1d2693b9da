using UnityEngine;

namespace Pelsara.Galaga.Data
{
    /// <summary>
    /// The configuration of one stage: its name and the wave events whose enemies it spawns.
    /// </summary>
    public class StageConfig : ScriptableObject
    {
        [SerializeField]
        private string[] waveEventKeys;

        public string[] WaveEventKeys { get { return waveEventKeys; } }

        /// <summary>
        /// Fills the config from a stage balance row: its name, and its waves as comma-separated wave event keys.
        /// </summary>
        public void Initialize(StagesBalanceData stageData)
        {
            name = stageData.Name;
            waveEventKeys = stageData.Waves.Split(',');
            for (int i = 0; i < waveEventKeys.Length; i++)
                waveEventKeys[i] = waveEventKeys[i].Trim();
        }
    }
}
