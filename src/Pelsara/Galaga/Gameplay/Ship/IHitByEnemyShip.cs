/*
 * Receives a call when hit by an EnemyShip.
 */
using Pelsara.Galaga.Gameplay.Ship.Enemy;

namespace Pelsara.Galaga.Gameplay.Ship
{
    public interface IHitByEnemyShip
    {
        void HitByEnemyShip(EnemyShip enemyShip);
    }
}
