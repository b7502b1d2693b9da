// Part of the Unity stand-in: Image, a Graphic showing a sprite.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        [SerializeField]
        private Sprite imageSprite;

        public Sprite sprite
        {
            get { return imageSprite; }
            set { imageSprite = value; }
        }

        /// <summary>
        /// Sprites carry no pixel size in the stand-in, so the layout stays as it is.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }
}
