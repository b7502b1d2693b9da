using UnityEngine;

namespace Pelsara.Galaga.UI.InGame
{
    /// <summary>
    /// Shows messages on the field.
    /// </summary>
    public class MessageDisplayService : MonoBehaviour
    {
        public MessageDisplay Show(Vector3 position, Vector3 scale, MessageType type, int value, string text)
        {
            // TODO MessageDisplayService.Show: show a message of the type at the position and return it.
            throw new System.NotImplementedException();
        }
    }
}
