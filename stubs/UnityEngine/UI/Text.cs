// Part of the Unity stand-in: Text, a Graphic showing a string.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        [SerializeField]
        private string textValue = string.Empty;

        public virtual string text
        {
            get { return textValue; }
            set { textValue = value; }
        }
    }
}
