using System;
using UnityEngine;

namespace Pelsara.Galaga.Data.Maple
{
    /// <summary>
    /// How many maples each sector offers a day, and where they appear.
    /// </summary>
    [Serializable]
    public class MapleSpawningConfig
    {
        [SerializeField]
        private int[] maplesAvailablePerSector;

        /// <summary>
        /// One entry per sector; sectors past the end use the last one.
        /// </summary>
        [SerializeField]
        private MapleSpawnData[] mapleSpawnData;

        public int[] MaplesAvailablePerSector { get { return maplesAvailablePerSector; } }

        public MapleSpawnData GetMapleSpawnData(int sector)
        {
            return mapleSpawnData[Math.Min(sector, mapleSpawnData.Length - 1)];
        }
    }
}
