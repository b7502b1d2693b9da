using UnityEngine;

namespace Pelsara.Framework.Attributes
{
    /// <summary>
    /// Shows a message box above the field in the inspector; only the editor, absent here, would read it.
    /// </summary>
    public class HelpBoxAttribute : PropertyAttribute
    {
        public enum MessageIconType
        {
            Info
        }

        public HelpBoxAttribute(string message, MessageIconType type)
        {
        }
    }
}
