using UnityEngine;

namespace Pelsara.Framework.Attributes
{
    /// <summary>
    /// Allows for you to display a warning and red text on the class inspector to show that the script is deprecated.
    /// </summary>
    public class DeprecatedAttribute : PropertyAttribute
    {
        /// <summary>
        /// Used when no message is given, so the inspector always has text to show.
        /// </summary>
        private const string DEFAULT_MESSAGE = "This script is deprecated. Please remove it from all objects that use it and delete the script.";

        private string message;

        /// <summary>
        /// Initializes a new instance of the DeprecatedAttribute class.
        /// </summary>
        /// <param name="message">The message.</param>
        public DeprecatedAttribute(string message)
        {
            this.message = message;
        }

        /// <summary>
        /// Initializes a new instance of the DeprecatedAttribute class.
        /// </summary>
        public DeprecatedAttribute()
        {
            this.message = DEFAULT_MESSAGE;
        }

        public string Message
        {
            get
            {
                return message;
            }
        }
    }
}
