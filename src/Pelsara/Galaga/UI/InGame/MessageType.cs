/*
 * In-game message layouts numbered 0 to 4.
 */
namespace Pelsara.Galaga.UI.InGame
{
    public enum MessageType
    {
        Points = 0,
        DoubleLine = 1,
        ShipUpgrades = 2,
        StraightMessage = 3,
        BigDoubleLineMessage = 4
    }
}
