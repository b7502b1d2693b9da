/*
 * Effect pool identifiers: None is 0, and effects are numbered without gaps from 1 to 11, from the
 * coin pickup sparkle to the Katamari explosion effect.
 */
namespace Pelsara.Galaga.Pooling
{
    public enum EffectPoolType
    {
        None = 0,
        CoinPickupSparkle = 1,
        AbilityPickupSparkle = 2,
        FireRatePickupSparkle = 3,
        TransformSparkle = 4,
        PiercingBulletHitEffect = 5,
        EyeDamageHitEffect = 6,
        EnemyShipTrailExplosion = 7,
        ExplosionTrail = 8,
        MapleSpawnEffect = 9,
        ShurikenHitEffect = 10,
        KatamariExplosionEffect = 11
    }
}
