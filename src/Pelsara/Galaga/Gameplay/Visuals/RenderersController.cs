/*
 * Swaps materials, shaders and visibility across a serialized list of renderers, and can restore
 * the materials and shaders captured in Awake. The cached arrays are indexed by position in the
 * same list, so Awake must run before ResetMaterials and the list must not change size afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Visuals
{
   public class RenderersController : MonoBehaviour
   {
      /// <summary>
      /// Reused buffer: each read of Materials clears and refills this same list, so a list a
      /// caller kept from an earlier read changes on the next read.
      /// </summary>
      private List<Material> materials = new List<Material>();

      [SerializeField]
      private List<Renderer> renderers;

      private Material[] cachedMaterials;
      private Shader[] cachedShaders;

      public List<Material> Materials
		{
			get
			{
				materials.Clear();
				for (int i = 0; i < renderers.Count; i++)
					materials.Add(renderers[i].material);
				return materials;
			}
		}

      private void Awake()
      {
         cachedMaterials = new Material[renderers.Count];
         cachedShaders = new Shader[renderers.Count];

         for (int i = 0; i < renderers.Count; i++)
         {
            // Reading Renderer.material gives the renderer its own material instance, and that
            // instance is what gets cached here.
            cachedMaterials[i] = renderers[i].material;
            cachedShaders[i] = renderers[i].material.shader;
         }
      }

      public void ChangeMaterialsTo(Material material)
      {
         for (int i = 0; i < renderers.Count; i++)
            renderers[i].material = material;
      }

      public void ChangeShadersTo(Shader shader)
      {
         for (int i = 0; i < renderers.Count; i++)
            renderers[i].material.shader = shader;
      }

      public void ResetMaterials()
      {
         for (int i = 0; i < renderers.Count; i++)
         {
            renderers[i].material = cachedMaterials[i];
            // The shader is set again because ChangeShadersTo may have edited this same cached
            // instance, and restoring the material alone would keep the swapped shader.
            renderers[i].material.shader = cachedShaders[i];
         }
      }

      public void EnableRenderers()
      {
         for (int i = 0; i < renderers.Count; i++)
            renderers[i].enabled = true;
      }

      public void DisableRenderers()
      {
         for (int i = 0; i < renderers.Count; i++)
            renderers[i].enabled = false;
      }
   }
}
