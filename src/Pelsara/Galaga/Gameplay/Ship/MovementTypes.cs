/*
 * Movement modes: absolute or relative.
 */
namespace Pelsara.Galaga.Gameplay.Ship
{
    public enum MovementTypes
    {
        Absolute,
        Relative
    }
}
