using Pelsara.Framework.Localization;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Abilities;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Implementation.Cloud;
using UnityEngine;
using Locator = Pelsara.Framework.Core.ServiceLocator.ServiceLocator;

namespace Pelsara.Galaga
{
    public static partial class GameStart
    {
        /// <summary>
        /// The config, the player's save data (loaded here, so the parts after this one find it), the localized
        /// strings, the game data, the ability upgrades and their notification count, and cloud save.
        /// </summary>
        static partial void BuildMainData(GameObject root)
        {
            Locator.Instance.RegisterInstance(new ConfigService());

            var playerSaveDataService = new PlayerSaveDataService();
            Locator.Instance.RegisterInstance<IPlayerSaveDataService>(playerSaveDataService);
            playerSaveDataService.Load();

            var languages = ConfigLoader.Load<LanguagesConfig>(ResourcesLanguageDataFactory.FOLDER + "LanguagesConfig");
            Locator.Instance.RegisterInstance<ILocalizationService>(new LocalizationService(languages, new ResourcesLanguageDataFactory()));

            Locator.Instance.RegisterInstance(new GameDataController());
            Locator.Instance.RegisterInstance(new AbilityUpgradeFactory());
            Locator.Instance.RegisterInstance(new AbilityNotificationChecker());
            Locator.Instance.RegisterInstance(new CloudService());
        }
    }
}
