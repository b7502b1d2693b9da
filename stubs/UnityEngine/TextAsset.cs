// Part of the Unity stand-in: TextAsset, a text file loaded with Resources.Load.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string content;

        public TextAsset(string text)
        {
            content = text;
        }

        public string text
        {
            get { return content; }
        }
    }
}
