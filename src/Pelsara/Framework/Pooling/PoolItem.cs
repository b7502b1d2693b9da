using UnityEngine;

namespace Pelsara.Framework.Pooling
{
    /// <summary>
    /// The behaviour an IPoolService hands out for each pooled instance.
    /// </summary>
    public class PoolItem : MonoBehaviour { }
}
