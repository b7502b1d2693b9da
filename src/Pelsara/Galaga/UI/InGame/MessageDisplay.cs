using UnityEngine;

namespace Pelsara.Galaga.UI.InGame
{
    /// <summary>
    /// A message shown on the field, with one or two lines of text.
    /// </summary>
    public class MessageDisplay : MonoBehaviour
    {
        public void ChangeColor(Color color)
        {
            // TODO MessageDisplay.ChangeColor: set the color of the message's text.
            throw new System.NotImplementedException();
        }

        public void ChangeColorSecondLine(Color color)
        {
            // TODO MessageDisplay.ChangeColorSecondLine: set the color of the second line.
            throw new System.NotImplementedException();
        }
    }
}
