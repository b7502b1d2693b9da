/*
 * Damage target contract: it reports its DamageableType and whether it can be damaged, and it
 * receives a float damage amount.
 */
namespace Pelsara.Galaga.Gameplay.Damage
{
    public interface IDamageable
    {
        DamageableType DamageableType { get; }

        bool CanBeDamaged { get; }

        void OnReceiveDamage(float damage);
    }
}
