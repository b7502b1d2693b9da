using UnityEngine;

namespace Pelsara.Galaga.Pooling
{
    /// <summary>
    /// Put by SimplePool on each pooled instance; Despawn hands the instance back to its pool.
    /// </summary>
    public class PoolMember : MonoBehaviour
    {
        internal GameObject Prefab { get; set; }

        public void Despawn()
        {
            SimplePool.Despawn(this);
        }
    }
}
