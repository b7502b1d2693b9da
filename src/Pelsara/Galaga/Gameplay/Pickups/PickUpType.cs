/*
 * Pickup kinds numbered 1 to 8; no member uses 0, so default(PickUpType) matches no named member.
 */
namespace Pelsara.Galaga.Gameplay.Pickups
{
    public enum PickUpType
    {
        Ability = 1,
        CloneShip = 2,
        Coins = 3,
        FireRate = 4,
        Score = 5,
        HyperSpaceCoins = 6,
        WarpCapsule = 7,
        Credits = 8
    }
}
