namespace Pelsara.Galaga.Gameplay.Pickups
{
    /// <summary>
    /// Keeps the pickup where it spawned.
    /// </summary>
    public class PickUpNoMovement : PickUpMovement
    {
        private PickUp pickUp;

        public PickUpNoMovement(PickUp pickUp)
        {
            this.pickUp = pickUp;
        }
    }
}
