/*
 * A credit pickup that stays where it spawns, since its movement is PickUpNoMovement, and lives
 * for at most 8 seconds. On pickup it runs the base handling and adds creditsAwardedOnPickUp to
 * the in-game credits currency. It then reports the current sector to the maple spawning service
 * and shows a localized message at its position.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Localization;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Sector;
using Pelsara.Galaga.Metagame.Currency;
using Pelsara.Galaga.Metagame.Maples;
using Pelsara.Galaga.UI.InGame;
using Pelsara.Implementation.GameAnalytic;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Pickups
{
    public class CreditsPickUp : PickUp
    {
        private const string CREDITS_PICKUP_MESSAGE_KEY = "CreditPickedUpMessage";
        [SerializeField] private int creditsAwardedOnPickUp = 1;
        [SerializeField] private Color messageColor = Color.magenta;

        private ServiceReference<FieldController> fieldController;
        private ServiceReference<InGameCreditsController> creditsController;
        private ServiceReference<GameAnalytic> gameAnalyticsService;
        private ServiceReference<IPlayerSaveDataService> playerDataService;
        private ServiceReference<ILocalizationService> localizationService;
        private ServiceReference<MapleSpawningService> mapleSpawningService;
        private ServiceReference<ConfigService> configService;

        protected override float MaxLifeTime
        {
            get { return 8; }
        }

        protected override void PickedUp()
        {
            base.PickedUp();
            this.creditsController.Reference.Currency.AddAmount(this.creditsAwardedOnPickUp);
            // This is the Sector value, the same one the grid code uses to index its tables.
            int currentSector = gameplayController.Reference.SectorController.Sector;
            mapleSpawningService.Reference.RegisterCreditPickedUpInSector(currentSector);
            ShowPickedUpMessage();
        }
        
        private void ShowPickedUpMessage()
        {
            // The message sits 20 units along negative z from the pickup and is drawn at 1.25
            // scale.
            Vector3 position = transform.position - Vector3.forward * 20f;
            Vector3 size = Vector3.one * 1.25f;
            string textToShow = this.localizationService.Reference.GetString(CREDITS_PICKUP_MESSAGE_KEY);
            MessageDisplay messageDisplay = this.messageDisplayService.Reference.Show(position, size, MessageType.StraightMessage, 0, textToShow);
            // The first line takes messageColor and the second line is forced to white.
            messageDisplay.ChangeColor(messageColor);
            messageDisplay.ChangeColorSecondLine(Color.white);
        }

        /// <summary>
        /// Replaces the base movement so this pickup does not move.
        /// </summary>
        protected override PickUpMovement GetNewMovementBehaviour()
        {
            return new PickUpNoMovement(this);
        }
    }
}
