/*
 * Player ship types valued 0 to 7, from Galaga to Katamari.
 */
namespace Pelsara.Galaga.Gameplay.Ship.Player
{
    public enum PlayerShipType
    {
        Galaga = 0,
        Galaxian = 1,
        Starblade = 2,
        Xevius = 3,
        Pacman = 4,
        Christmas = 5,
        Skykid = 6,
        Katamari = 7
    }
}
