/*
 * On pickup, after the base handling, it raises the player's shot count by one. It then shows the
 * localized ShotsIncreaseText message at its position, tinted with pickupTextColor.
 */
using Pelsara.Framework.Localization;
using Pelsara.Galaga.UI.InGame;

namespace Pelsara.Galaga.Gameplay.Pickups
{
    public class IncreaseShotsPickUp : PickUp
    {
		private const string SHOTS_INCREASED_KEY = "ShotsIncreaseText";
		private Framework.Core.ServiceLocator.ServiceReference<ILocalizationService> localizationService;
        protected override void PickedUp()
        {
            base.PickedUp();
            this.gameplayController.Reference.Player.IncreaseShotCount(1);
            MessageDisplay text = this.messageDisplayService.Reference.Show(this.transform.position, new UnityEngine.Vector3(1, 1, 1), MessageType.StraightMessage, 0, localizationService.Reference.GetString(SHOTS_INCREASED_KEY));
            text.ChangeColor(this.pickupTextColor);
        }
    }
}
