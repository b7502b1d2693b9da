/*
 * When the object is pooled it caches its Animation component, and it plays that animation on
 * every spawn. OnSpawn relies on OnPool having run first.
 */
using UnityEngine;
using Pelsara.Galaga.Pooling;

[RequireComponent(typeof(Animation))]
public class OnSpawnAnimation : MonoBehaviour, IOnPool, IOnSpawn
{
    private Animation animation;

    public void OnPool()
    {
        animation = GetComponent<Animation>();
    }

    public void OnSpawn()
    {
        animation.Play();
    }
}
