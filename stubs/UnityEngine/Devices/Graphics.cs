// Part of the Unity stand-in: Graphics.Blit, which has no pixels to copy.
namespace UnityEngine
{
    public static class Graphics
    {
        /// <summary>
        /// Render textures hold no pixels in the stand-in, so there is nothing to draw.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }
    }
}
