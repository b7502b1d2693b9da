/*
 * Receives a call when hit by a Hazard.
 */
namespace Pelsara.Galaga.Gameplay.Hazards
{
    public interface IHitByHazard
    {
        void HitByHazard(Hazard hazard);
    }
}
