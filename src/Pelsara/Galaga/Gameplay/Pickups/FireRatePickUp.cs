/*
 * On pickup, after the base handling, it adds the serialized FireRateBoost to the player's boost
 * controller. It then shows the localized FireRateImprovedText message at its position, tinted
 * with pickupTextColor.
 */
using Pelsara.Framework.Localization;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Galaga.UI.InGame;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Pickups
{
    public class FireRatePickUp : PickUp
    {
        private const string FIRE_RATE_IMPROVED_KEY = "FireRateImprovedText";
        
        [SerializeField] private FireRateBoost boostConfiguration;

        private Framework.Core.ServiceLocator.ServiceReference<ILocalizationService> localizationService;
        
        protected override void PickedUp()
        {
            base.PickedUp();
            this.gameplayController.Reference.Player.BoostController.Add(this.boostConfiguration);
            MessageDisplay text = this.messageDisplayService.Reference.Show(this.transform.position, new Vector3(1, 1, 1), MessageType.StraightMessage, 0, localizationService.Reference.GetString(FIRE_RATE_IMPROVED_KEY));
            text.ChangeColor(this.pickupTextColor);
        }
    }
}
