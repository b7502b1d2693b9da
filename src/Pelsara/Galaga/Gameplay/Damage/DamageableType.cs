/*
 * Damageable categories: None -1, Player 0, Enemy 1, PlayerBullet 2 and EnemyBullet 4, with 3
 * unused.
 */
namespace Pelsara.Galaga.Gameplay.Damage
{
    public enum DamageableType
    {
        None = -1,
        Player = 0,
        Enemy = 1,
        PlayerBullet = 2,
        EnemyBullet = 4
    }
}
