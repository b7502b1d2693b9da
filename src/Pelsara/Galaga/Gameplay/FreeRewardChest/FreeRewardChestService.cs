namespace Pelsara.Galaga.Gameplay.FreeRewardChest
{
    /// <summary>
    /// Gives access to the player's free reward chest.
    /// </summary>
    public class FreeRewardChestService
    {
        public FreeRewardChest FreeRewardChest
        {
            get
            {
                // TODO FreeRewardChestService.FreeRewardChest: the player's chest, from save data and config.
                return null;
            }
        }
    }
}
