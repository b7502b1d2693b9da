using System;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.PlayerData
{
    /// <summary>
    /// Saved state of one upgradeable: the levels bought and when the last one was bought, in
    /// ticks.
    /// </summary>
    [Serializable]
    public class UpgradeableData
    {
        [SerializeField]
        private int level;

        [SerializeField]
        private long boughtTime;

        public int Level
        {
            get
            {
                return level;
            }

            set
            {
                level = value;
            }
        }

        public long BoughtTime
        {
            get
            {
                return boughtTime;
            }

            set
            {
                boughtTime = value;
            }
        }
    }
}
