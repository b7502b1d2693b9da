/*
 * Receives a call when hit by a PlayerShip.
 */
using Pelsara.Galaga.Gameplay.Ship.Player;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Ship
{
    public interface IHitByPlayerShip
    {
        void HitByPlayerShip(PlayerShip playerShip);
    }
}
