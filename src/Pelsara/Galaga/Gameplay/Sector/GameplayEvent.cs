/*
 * Gameplay event kinds: None is -1, then Stage, Boss and Hyperspace from 0.
 */
namespace Pelsara.Galaga.Gameplay.Sector
{
    public enum GameplayEvent
    {
        None = -1,
        Stage = 0,
        Boss = 1,
        Hyperspace = 2
    }
}
