/*
 * Hook for spawning, through OnSpawn.
 */
namespace Pelsara.Galaga.Pooling
{
    public interface IOnSpawn
    {
        void OnSpawn();
    }
}
