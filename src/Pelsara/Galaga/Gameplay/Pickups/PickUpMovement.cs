namespace Pelsara.Galaga.Gameplay.Pickups
{
    /// <summary>
    /// How a pickup moves on the field.
    /// </summary>
    public class PickUpMovement
    {
    }
}
