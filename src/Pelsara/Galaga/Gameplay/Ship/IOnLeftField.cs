/*
 * Receives a call when leaving the play field.
 */
namespace Pelsara.Galaga.Gameplay.Ship
{
    public interface IOnLeftField
    {
        void LeftField();
    }
}
