/*
 * Boost types; Firerate, with value 0, is the only member.
 */
namespace Pelsara.Galaga.Gameplay.Ship.Player
{
    public enum BoostType
    {
        Firerate = 0
    }
}
