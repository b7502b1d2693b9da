/*
 * On pickup it runs the base PickUp handling, then calls AddPickup on the player's ability
 * controller.
 */
namespace Pelsara.Galaga.Gameplay.Pickups
{
    public class AbilityPickUp : PickUp
    {
        protected override void PickedUp()
        {
            base.PickedUp();
            this.gameplayController.Reference.Player.PlayerAbilityController.AddPickup();
        }
    }
}
