// Part of the Unity stand-in: Sprite, an image asset known by its name (no pixels).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        /// <summary>
        /// Stand-in only: the placeholder sprite the start gives the art it has no pixels for.
        /// </summary>
        public static Sprite Create(string name)
        {
            Sprite sprite = new Sprite();
            sprite.name = name;
            return sprite;
        }
    }
}
