using System;
using UnityEngine;

namespace Pelsara.Galaga.Data.Upgradeables
{
    /// <summary>
    /// One entry per level, from level 0 (nothing bought) up to the max level.
    /// </summary>
    [Serializable]
    public class UpgradeableConfig
    {
        [SerializeField]
        private UpgradeableEntry[] upgradeableEntries;

        public int GetMaxLevel()
        {
            return upgradeableEntries.Length - 1;
        }

        public UpgradeableEntry GetUpgradeableEntryForLevel(int level)
        {
            return upgradeableEntries[level];
        }
    }
}
