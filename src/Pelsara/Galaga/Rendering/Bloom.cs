/*
 * Image effect that blits each rendered camera frame through the assigned material, with the
 * source image set as _MainTex.
 */
using UnityEngine;

namespace Pelsara.Galaga.Rendering
{
    public class Bloom : UnityEngine.MonoBehaviour
    {
        public Material material;

        private void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            material.SetTexture("_MainTex", src);
            Graphics.Blit(src, dest, material);
        }
    }
}
