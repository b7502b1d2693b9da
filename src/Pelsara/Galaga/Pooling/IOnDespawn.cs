/*
 * Hook for despawning, through OnDespawn.
 */
namespace Pelsara.Galaga.Pooling
{
    public interface IOnDespawn
    {
        void OnDespawn();
    }
}
