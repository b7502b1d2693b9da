/*
 * Scrolls this object's main texture offset by scrollSpeed UV units per second, in scaled or
 * unscaled time.
 */
using UnityEngine;

namespace Pelsara.Galaga.Rendering
{
	public class UVScroller : UnityEngine.MonoBehaviour
	{
		[SerializeField]
		private Vector2 scrollSpeed;

		[SerializeField]
		private bool useRealTime;
		
		private Renderer meshRenderer;
		private Vector2 textureOffset = Vector2.zero;
		private float deltaTime;

		private void Awake()
		{
			meshRenderer = GetComponent<Renderer>();
		}

		void Update()
		{
			if (useRealTime)
			{
				deltaTime = Time.unscaledDeltaTime;
			}
			else
			{
				deltaTime = Time.deltaTime;
			}

			// The modulo keeps each component between -1 and 1, e.g. 0.9 + 0.2 gives 0.1. A
			// negative speed keeps the value negative, because C# % keeps the sign.
			textureOffset.x = (textureOffset.x + deltaTime * scrollSpeed.x) % 1;
			textureOffset.y = (textureOffset.y + deltaTime * scrollSpeed.y) % 1;

			// Reading renderer.material gives this renderer its own material instance, so other
			// users of the asset do not scroll.
			meshRenderer.material.mainTextureOffset = textureOffset;
		}
	}
}
