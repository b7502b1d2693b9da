/*
 * Sector identifiers are zero-based, so each SectorN has the value N minus 1; for example,
 * Sector11 is 10.
 */
namespace Pelsara.Galaga.Gameplay.Sector
{
    public enum SectorNumber
    {
        Sector1 = 0,
        Sector2 = 1,
        Sector3 = 2,
        Sector4 = 3,
        Sector5 = 4,
        Sector6 = 5,
        Sector7 = 6,
        Sector8 = 7,
        Sector9 = 8,
        Sector10 = 9,
        Sector11 = 10,
    }
}
