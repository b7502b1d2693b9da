namespace Pelsara.Galaga.Warping
{
    /// <summary>
    /// Knows the sectors the player has reached and what warping to each one costs.
    /// </summary>
    public class WarpSectorService
    {
        /// <summary>
        /// The highest zero-based sector the player has reached.
        /// </summary>
        public int GetReachedSector()
        {
            // TODO WarpSectorService.GetReachedSector: the highest sector reached, from save data.
            throw new System.NotImplementedException();
        }

        public WarpSector GetWarpSector(int sector)
        {
            // TODO WarpSectorService.GetWarpSector: the warp data of the sector, from config.
            throw new System.NotImplementedException();
        }
    }
}
