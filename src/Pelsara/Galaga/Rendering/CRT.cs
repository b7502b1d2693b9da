/*
 * Image effect that blits each camera frame through a material and gives it a pixel grid size.
 * _PixelWidth is PixelAmount and _PixelHeight scales it by the main camera's height-to-width
 * ratio.
 */
using UnityEngine;

namespace Pelsara.Galaga.Rendering
{
    public class CRT : MonoBehaviour
    {
           public Material material;
           [SerializeField]
            private float PixelAmount = 500;
            private float aspectRatio = 1;
       
           private float PixelWidth;
           private float PixelHeight;
       
           private void Awake() {
               // Computed once, so a later resolution change is not reflected. Example: 1920x1080
               // gives 0.5625, so 500 pixels wide becomes 281.25 high.
               aspectRatio = Camera.main.pixelHeight / (float)Camera.main.pixelWidth;
           }
       
           void OnRenderImage(RenderTexture src, RenderTexture dest) {
               PixelWidth = PixelAmount;
               PixelHeight = PixelWidth * aspectRatio;
               material.SetTexture("_MainTex", src);
               material.SetFloat("_PixelWidth", PixelWidth);
               material.SetFloat("_PixelHeight", PixelHeight);
               Graphics.Blit(src, dest, material);
           }
    }
}
