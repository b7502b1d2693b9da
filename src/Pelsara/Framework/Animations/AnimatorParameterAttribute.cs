using UnityEngine;

namespace Pelsara.Framework.Animations
{
    /// <summary>
    /// An attribute for use in denoting that a string field should show a dropdown menu of Animator parameters
    /// </summary>
    public class AnimatorParameterAttribute : PropertyAttribute
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, which is how Types signals that
        /// every parameter type is allowed.
        /// </summary>
        private AnimatorControllerParameterType[] types;
        /// <summary>
        /// Initializes a new instance of the AnimatorParameterAttribute class.
        /// All types are allowed to be selected from the dropdown menu.
        /// </summary>
        public AnimatorParameterAttribute()
        {

        }

        /// <summary>
        /// Initializes a new instance of the AnimatorParameterAttribute class.
        /// Only these types are allowed to be selected from the dropdown menu.
        /// </summary>
        /// <param name="types">The types that should be presented.</param>
        public AnimatorParameterAttribute(params AnimatorControllerParameterType[] types)
        {
            // The params array is kept as given, so passing no arguments here gives an empty array
            // rather than null.
            this.types = types;
        }

        /// <summary>
        /// Allowed types that can be selected from the editor.
        /// If null, all types are acceptable.
        /// </summary>
        public AnimatorControllerParameterType[] Types { get { return types; } }
    }
}
