using UnityEngine;

namespace Pelsara.Framework.Animations
{
    /// <summary>
    /// An attribute for use in denoting that a string field should show a dropdown menu of Animator states based on layer
    /// </summary>
    public class AnimatorStateAttribute : PropertyAttribute
    {
        /// <summary>
        /// Initializes a new instance of the AnimatorStateAttribute class.
        /// </summary>
        public AnimatorStateAttribute()
        {

        }
    }
}
