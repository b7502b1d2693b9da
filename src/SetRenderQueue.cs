/*
 * Sets the render queue of this object's renderer material once on Start, and again every frame
 * while update is true.
 */
using UnityEngine;

public class SetRenderQueue : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private bool update;
    /// <summary>
    /// Unity's built-in Transparent queue value is 3000.
    /// </summary>
    public int renderQueue = 3000;

    // Use this for initialization
    private void Start()
    {
        SetQueue();
    }

    private void SetQueue()
    {
        var renderer = GetComponent<Renderer>();
        if (renderer == null)
        {
            var particle = GetComponent<ParticleSystem>();
            if (particle != null)
            {
                renderer = particle.GetComponent<Renderer>();
            }
        }

        // Without a renderer or particle system renderer, nothing changes.
        if (renderer != null)
        {
            // Reading renderer.material gives this renderer its own material instance, so the
            // shared asset keeps its queue.
            renderer.material.renderQueue = this.renderQueue;
        }
    }

    private void Update()
    {
        if (update)
        {
            SetQueue();
        }
    }
}
