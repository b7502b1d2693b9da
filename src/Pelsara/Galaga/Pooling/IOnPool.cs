/*
 * Hook for pooling, through OnPool.
 */
namespace Pelsara.Galaga.Pooling
{
    public interface IOnPool
    {
        void OnPool();
    }
}
