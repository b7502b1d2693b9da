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

        public int[] MaplesAvailablePerSector { get { return maplesAvailablePerSector; } }

        public MapleSpawnData GetMapleSpawnData(int sector)
        {
            // TODO MapleSpawningConfig.GetMapleSpawnData: the spawn data of the sector.
            throw new NotImplementedException();
        }
    }
}
