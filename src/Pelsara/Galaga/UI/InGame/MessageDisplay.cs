using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.InGame
{
    /// <summary>
    /// A message shown on the field, with one or two lines of text, for a while.
    /// </summary>
    public class MessageDisplay : MonoBehaviour
    {
        [SerializeField]
        private Text firstLine;

        [SerializeField]
        private Text secondLine;

        [SerializeField]
        private float displayTime = 1.5f;

        private float timeShown;

        /// <summary>
        /// Points show the value; the other types show the text, its second line after a line break.
        /// </summary>
        public void Show(MessageType type, int value, string text)
        {
            if (type == MessageType.Points)
                text = value.ToString();

            string[] lines = text.Split('\n');
            firstLine.text = lines[0];
            secondLine.text = lines.Length > 1 ? lines[1] : string.Empty;
            timeShown = 0f;
            Debug.Log("Message: " + text.Replace('\n', ' '));
        }

        public void ChangeColor(Color color)
        {
            firstLine.color = color;
        }

        public void ChangeColorSecondLine(Color color)
        {
            secondLine.color = color;
        }

        private void Update()
        {
            timeShown += Time.deltaTime;
            if (timeShown >= displayTime)
                Destroy(gameObject);
        }
    }
}
