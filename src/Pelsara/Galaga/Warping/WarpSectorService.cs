using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay;
using UnityEngine;

namespace Pelsara.Galaga.Warping
{
    /// <summary>
    /// Knows the sectors the player has reached and what warping to each one costs.
    /// </summary>
    public class WarpSectorService
    {
        private const string REACHED_SECTOR_KEY = "ReachedSector";
        private const string WARP_SECTORS_RESOURCE = "Run/WarpSectors";

        [SerializeField]
        private WarpSector[] warpSectors;

        /// <summary>
        /// The warp sectors come from their data file; the reached sector is kept as the player
        /// reaches sectors.
        /// </summary>
        public WarpSectorService()
        {
            ConfigLoader.Populate(this, Resources.Load<TextAsset>(WARP_SECTORS_RESOURCE).text);
            ServiceLocator.Instance.WaitForInstance<GameplayController>(gameplay => gameplay.SectorController.OnSectorChangedEvent += OnSectorChanged);
        }

        /// <summary>
        /// The highest zero-based sector the player has reached.
        /// </summary>
        public int GetReachedSector()
        {
            return PlayerPrefs.GetInt(REACHED_SECTOR_KEY, 0);
        }

        /// <summary>
        /// Sectors past the data reuse its last entry.
        /// </summary>
        public WarpSector GetWarpSector(int sector)
        {
            return warpSectors[Mathf.Min(sector, warpSectors.Length - 1)];
        }

        private void OnSectorChanged(int sector)
        {
            if (sector <= GetReachedSector())
                return;

            PlayerPrefs.SetInt(REACHED_SECTOR_KEY, sector);
        }
    }
}
