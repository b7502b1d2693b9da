/*
 * When the object is pooled it caches its ParticleSystem, and it plays that system on every spawn.
 * OnSpawn relies on OnPool having already filled in the field.
 */
using UnityEngine;
using Pelsara.Galaga.Pooling;

[RequireComponent(typeof(ParticleSystem))]
public class OnSpawnParticle : MonoBehaviour, IOnPool, IOnSpawn
{
    private ParticleSystem particleSystem;

    public void OnPool()
    {
        particleSystem = GetComponent<ParticleSystem>();
    }

    public void OnSpawn()
    {
        particleSystem.Play();
    }
}
