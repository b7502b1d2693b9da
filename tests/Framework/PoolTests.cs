/*
 * Checks that SimplePool reuses a despawned instance, makes a new one when none is free, and calls
 * the pool, spawn and despawn hooks in order.
 */
using System.Collections.Generic;
using Pelsara.Galaga.Pooling;
using UnityEngine;
using Xunit;

namespace Tests.Framework
{
    [Collection("Engine")]
    public class PoolTests
    {
        /// <summary>
        /// Static so Hooked components, which take no constructor arguments, can log here; the list
        /// is cleared at the start of the test.
        /// </summary>
        private static readonly List<string> hooks = new List<string>();

        private class Hooked : MonoBehaviour, IOnPool, IOnSpawn, IOnDespawn
        {
            public void OnPool()
            {
                hooks.Add("pool");
            }

            public void OnSpawn()
            {
                hooks.Add("spawn");
            }

            public void OnDespawn()
            {
                hooks.Add("despawn");
            }
        }

        [Fact]
        public void SpawnReusesADespawnedInstanceAndRunsTheHooksInOrder()
        {
            Engine.Reset();
            hooks.Clear();
            var prefab = new GameObject("Sparkle");
            prefab.AddComponent<Hooked>();
            prefab.SetActive(false);
            // A preloadAmount of 1 makes one instance up front, which gives the first pool hook.
            var entry = new EffectPoolData().SetField("prefab", prefab).SetField("type", EffectPoolType.MapleSpawnEffect).SetField("preloadAmount", 1);
            var pools = new GameObject("Pools");
            pools.SetActive(false);
            pools.AddComponent<EffectPoolController>().SetField("data", new List<EffectPoolData> { entry });
            pools.SetActive(true);

            PoolMember first = SimplePool.SpawnType(EffectPoolType.MapleSpawnEffect, new Vector3(1f, 2f, 0f), Quaternion.identity);
            first.Despawn();
            PoolMember again = SimplePool.SpawnType(EffectPoolType.MapleSpawnEffect, Vector3.zero, Quaternion.identity);
            PoolMember second = SimplePool.SpawnType(EffectPoolType.MapleSpawnEffect, new Vector3(1f, 2f, 0f), Quaternion.identity);

            Assert.Same(first, again);
            Assert.NotSame(first, second);
            Assert.True(second.gameObject.activeSelf);
            Assert.Equal(new Vector3(1f, 2f, 0f), second.transform.position);
            // The expected order is preload pool, spawn, despawn, a spawn of the same instance,
            // then pool and spawn for the new second instance, which is active and placed at (1,
            // 2, 0).
            Assert.Equal(new[] { "pool", "spawn", "despawn", "spawn", "pool", "spawn" }, hooks);
        }
    }
}
