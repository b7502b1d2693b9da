/*
 * Lets a pooled item reset its own state through ResetPoolItem.
 */
namespace Pelsara.Framework.Pooling
{
    public interface IPoolItemResettable
    {
        void ResetPoolItem();
    }
}
