/*
 * Object pool contract with two parallel ways to find a pool: by prefab GameObject or by pool
 * name. Each way offers Activate, with or without a position and rotation, plus GetPreparedItem.
 * Each of these comes in an untyped PoolItem form and a generic form limited to PoolItem
 * subclasses.
 */
using UnityEngine;

namespace Pelsara.Framework.Pooling
{
    public interface IPoolService
    {
        /// <summary>
        /// PreLoad takes a prefab and a count, and only the prefab-keyed overloads have a matching
        /// preload.
        /// </summary>
        void PreLoad(GameObject prefab, int count);

        PoolItem Activate(GameObject prefab, Vector3 position, Quaternion rotation);
        T Activate<T>(GameObject prefab, Vector3 position, Quaternion rotation) where T : PoolItem;

        PoolItem Activate(GameObject prefab);
        T Activate<T>(GameObject prefab) where T : PoolItem;


        PoolItem GetPreparedItem(GameObject prefab);
        T GetPreparedItem<T>(GameObject prefab) where T : PoolItem;






        /// <summary>
        /// Named pools are checked with ExistsPool and created from a GameObject with CreatePool,
        /// and the name-based Activate and GetPreparedItem overloads below take that same pool
        /// name.
        /// </summary>
        bool ExistsPool(string poolName);
        void CreatePool(string poolName, GameObject gameObject);

        PoolItem Activate(string poolName, Vector3 position, Quaternion rotation);
        T Activate<T>(string poolName, Vector3 position, Quaternion rotation) where T : PoolItem;

        PoolItem Activate(string poolName);
        T Activate<T>(string poolName) where T : PoolItem;


        PoolItem GetPreparedItem(string poolName);
        T GetPreparedItem<T>(string poolName) where T : PoolItem;
    }
}
