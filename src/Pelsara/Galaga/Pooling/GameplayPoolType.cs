/*
 * Gameplay pool identifiers: None is 0, and pooled objects follow without gaps from 1 to 34. They
 * cover player bullets, hazards, enemy and boss projectiles, and theme-specific objects.
 */
namespace Pelsara.Galaga.Pooling
{
    public enum GameplayPoolType
    {
        None = 0,
        HyperspaceAstroid = 1,
        Mine = 2,
        ExplosionDamage = 3,
        PlayerBullet = 4,
        JumboBullet = 5,
        JumboBulletDamage = 6,
        GhostReemergenceDamage = 7,
        ExplosiveBullet = 8,
        RicochetBullet = 9,
        PiercingBullet = 10,
        BarrageBullet = 11,
        HomingBullet = 12,
        TrailNode = 13,
        RocketTrail = 14,
        AbilitySlotsParticles = 15,
        DebrisHazard = 16,
        RedPlayerBullet = 17,
        EnemyBullet = 18,
        EnemyJumboBulletDamage = 19,

        /// <summary>
        /// Boss entries start at 20, right after EnemyJumboBulletDamage at 19, so the sequence
        /// stays gap-free despite the blank line.
        /// </summary>
        BossBullet = 20,
        BossMissile = 21,
        LaserEyes = 22,
        BossRicochet = 23,
        EnemyRocketTrail = 24,
        PelletShotBullet = 25,
        GlitchMine = 26,
        GlitchMineExplosion = 27,
        PacmanShockwave = 28,
        BarrageBulletSkykid = 29,
        ExplosiveBulletSkykid = 30,

        /// <summary>
        /// These entries continue at 31 after ExplosiveBulletSkykid at 30 and end with Katamari at
        /// 34.
        /// </summary>
        ShurikenBullet = 31,
        DiscoStar = 32,
        DiscoStarDamage = 33,
        Katamari = 34
    }
}
