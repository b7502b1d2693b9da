/*
 * Makes a new MessageDisplay from the prefab for each message and returns it. The display destroys
 * itself once its display time passes.
 */
using UnityEngine;

namespace Pelsara.Galaga.UI.InGame
{
    /// <summary>
    /// Shows messages on the field.
    /// </summary>
    public class MessageDisplayService : MonoBehaviour
    {
        [SerializeField]
        private MessageDisplay messagePrefab;

        public MessageDisplay Show(Vector3 position, Vector3 scale, MessageType type, int value, string text)
        {
            MessageDisplay messageDisplay = Instantiate(messagePrefab);
            // The display is parented before its scale is set, so the scale is taken relative to
            // this object.
            messageDisplay.transform.SetParent(transform, false);
            messageDisplay.transform.position = position;
            messageDisplay.transform.localScale = scale;
            messageDisplay.Show(type, value, text);
            return messageDisplay;
        }
    }
}
