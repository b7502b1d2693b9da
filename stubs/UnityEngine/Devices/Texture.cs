// Part of the Unity stand-in: Texture and RenderTexture, image assets without pixels.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public sealed class RenderTexture : Texture
    {
        /// <summary>
        /// The stand-in's cameras create the render targets they hand to image effects.
        /// </summary>
        internal RenderTexture()
        {
        }
    }
}
