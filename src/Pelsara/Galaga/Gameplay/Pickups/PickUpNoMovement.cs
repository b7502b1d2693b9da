namespace Pelsara.Galaga.Gameplay.Pickups
{
    /// <summary>
    /// Keeps the pickup where it spawned.
    /// </summary>
    public class PickUpNoMovement : PickUpMovement
    {
        public PickUpNoMovement(PickUp pickUp) : base(pickUp)
        {
        }

        public override void Move(float deltaTime)
        {
        }
    }
}
