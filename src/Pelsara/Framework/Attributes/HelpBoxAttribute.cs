using UnityEngine;

namespace Pelsara.Framework.Attributes
{
    /// <summary>
    /// Shows a message box above the field in the inspector.
    /// </summary>
    public class HelpBoxAttribute : PropertyAttribute
    {
        public enum MessageIconType
        {
            None,
            Info,
            Warning,
            Error
        }

        private string message;
        private MessageIconType type;

        public HelpBoxAttribute(string message, MessageIconType type)
        {
            this.message = message;
            this.type = type;
        }
    }
}
