using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.PlayerData;

namespace Pelsara.Galaga.Gameplay.FreeRewardChest
{
    /// <summary>
    /// Gives access to the player's free reward chest, which is ready the configured cooldown after
    /// the install.
    /// </summary>
    public class FreeRewardChestService
    {
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService;
        private ServiceReference<ConfigService> configService;

        public FreeRewardChest FreeRewardChest
        {
            get
            {
                var installDate = playerSaveDataService.Reference.PlayerSaveData.InstallDate;
                return new FreeRewardChest(installDate.AddHours(configService.Reference.Config.FreeRewardChestCooldownInHours));
            }
        }
    }
}
