/*
 * Scrolls the renderer's main texture downward at speed units per second.
 */
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Miscellaneous
{
    public class Space : MonoBehaviour
    {
        [SerializeField] private float speed = 1f;
        private Material material;
        private Vector2 offset;

        // Use this for initialization
        void Start()
        {
            // Renderer.material gives this renderer its own material instance, so other objects
            // sharing the material do not scroll.
            material = GetComponent<Renderer>().material;
        }

        // Update is called once per frame
        void Update()
        {
            offset.y -= speed * Time.deltaTime;
            material.mainTextureOffset = offset;
        }
    }
}
