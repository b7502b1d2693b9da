/*
 * Jitters the renderer's texture tiling and offset every frame as a bounded random walk around
 * their starting values.
 */
using UnityEngine;

public class MaterialAnimator : MonoBehaviour
{
   private Material material;

   private Vector2 startTiling;
   private Vector2 startOffset;

   private Vector2 tiling;
   private Vector2 offset;

   private void Awake()
   {
      material = GetComponent<Renderer>().material;
      startTiling = material.mainTextureScale;
      startOffset = material.mainTextureOffset;

      tiling = startTiling;
      offset = startOffset;
   }

   private void Update()
   {
      // Each component moves by up to 10% of its start value per frame and is clamped to half to
      // double that value. A start tiling of 4 moves by at most 0.4 and stays within 2 to 8.
      tiling.x = Mathf.Clamp(tiling.x + Random.Range(-.1f, .1f) * startTiling.x, .5f * startTiling.x, 2 * startTiling.x);
      tiling.y = Mathf.Clamp(tiling.y + Random.Range(-.1f, .1f) * startTiling.y, .5f * startTiling.y, 2 * startTiling.y);
      material.mainTextureScale = tiling;

      // If a start offset component is 0, its range collapses to 0, so that component stays at 0.
      offset.x = Mathf.Clamp(offset.x + Random.Range(-.1f, .1f) * startOffset.x, .5f * startOffset.x, 2 * startOffset.x);
      offset.y = Mathf.Clamp(offset.y + Random.Range(-.1f, .1f) * startOffset.y, .5f * startOffset.y, 2 * startOffset.y);
      material.mainTextureOffset = offset;
   }
}
