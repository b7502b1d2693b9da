using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Galaga.Pooling
{
    /// <summary>
    /// Pools of prefab instances, one pool per prefab, and the pool controllers that name the prefabs
    /// by an enum type. An instance runs its IOnPool hooks once when it is made, its IOnSpawn hooks on
    /// every spawn and its IOnDespawn hooks on every despawn; between uses it waits inactive.
    /// </summary>
    public static class SimplePool
    {
        private static readonly Dictionary<Type, IPoolController> controllers = new Dictionary<Type, IPoolController>();
        private static readonly Dictionary<GameObject, List<PoolMember>> freeMembers = new Dictionary<GameObject, List<PoolMember>>();

        public static void RegisterPoolController<TEnum>(IPoolController controller) where TEnum : struct, IConvertible
        {
            controllers[typeof(TEnum)] = controller;
        }

        public static void UnregisterPoolController<TEnum>() where TEnum : struct, IConvertible
        {
            controllers.Remove(typeof(TEnum));
        }

        /// <summary>
        /// Makes amount instances of the prefab ahead of time, so they are not made during play.
        /// </summary>
        public static void AddObjectsToPool(GameObject prefab, int amount)
        {
            for (int i = 0; i < amount; i++)
            {
                GetFreeMembers(prefab).Add(Create(prefab));
            }
        }

        /// <summary>
        /// Spawns the prefab that the controller registered for T gives for type, reusing a free
        /// instance or making one.
        /// </summary>
        public static PoolMember SpawnType<T>(T type, Vector3 position, Quaternion rotation) where T : struct, IConvertible
        {
            GameObject prefab = controllers[typeof(T)].GetPrefab(type);
            List<PoolMember> free = GetFreeMembers(prefab);

            // Instances destroyed with their scene are dropped.
            free.RemoveAll(member => member == null);
            PoolMember spawned;
            if (free.Count > 0)
            {
                spawned = free[free.Count - 1];
                free.RemoveAt(free.Count - 1);
            }
            else
            {
                spawned = Create(prefab);
            }

            spawned.transform.position = position;
            spawned.transform.rotation = rotation;
            spawned.gameObject.SetActive(true);
            foreach (IOnSpawn onSpawn in spawned.GetComponentsInChildren<IOnSpawn>(true))
            {
                onSpawn.OnSpawn();
            }
            return spawned;
        }

        internal static void Despawn(PoolMember member)
        {
            foreach (IOnDespawn onDespawn in member.GetComponentsInChildren<IOnDespawn>(true))
            {
                onDespawn.OnDespawn();
            }
            member.gameObject.SetActive(false);
            GetFreeMembers(member.Prefab).Add(member);
        }

        private static PoolMember Create(GameObject prefab)
        {
            GameObject instance = UnityEngine.Object.Instantiate(prefab);
            instance.SetActive(false);

            PoolMember member = instance.GetComponent<PoolMember>();
            if (member == null)
            {
                member = instance.AddComponent<PoolMember>();
            }
            member.Prefab = prefab;

            foreach (IOnPool onPool in instance.GetComponentsInChildren<IOnPool>(true))
            {
                onPool.OnPool();
            }
            return member;
        }

        private static List<PoolMember> GetFreeMembers(GameObject prefab)
        {
            List<PoolMember> free;
            if (!freeMembers.TryGetValue(prefab, out free))
            {
                free = new List<PoolMember>();
                freeMembers.Add(prefab, free);
            }
            return free;
        }
    }
}
