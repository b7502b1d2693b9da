/*
 * Ability identifiers with explicit values: None is -1 and the core abilities run from 0 to 5.
 * Values 6 to 9 are unused, theme-specific abilities continue from 10 to 36 in grouped ranges, and
 * FireRate stands apart at 100.
 */
namespace Pelsara.Galaga.Gameplay.Abilities
{
    public enum AbilityType
    {
        /// <summary>
        /// None is -1, so default(AbilityType) is 0, which is Laser and not None.
        /// </summary>
        None = -1,
        Laser = 0,
        Shield = 1,
        ThreeCannons = 2,
        FiveCannons = 3,
        CoinDoubler = 4,
        MainMagnet = 5,
        SAMagnet = 10,
        JumboShot = 11,
        Ghost = 12,
        Mines = 13,
        PiercingBullets = 14,
        PlasmaBarrier = 15,
        ExplosiveShot = 16,
        RicochetBullets = 17,
        TwinZapper = 18,
        Trail = 19,
        TwinLaser = 20,
        MissileBarrage = 21,
        CircleBarrage = 22,

        //Galaxian specific
        Spreadshot = 23,
        Turret = 24,

        //Starblade specific,
        RamShield = 25,

        //Xevious specific
        PelletShot = 26,
        GlitchMines = 27,

        //Pacman specific
        GiantForm = 28,
        PacmanShockwave = 29,

        //Skykid specific
        GhostSkykid = 30,
        ExplosiveShotSkykid = 31,
        SpreadshotSkykid = 32,

        //Katamari specific,
        LavaBeam = 33,
        KatamariBall = 34,
        Shuriken = 35,
        DiscoStars = 36,

        FireRate = 100
    }
}
