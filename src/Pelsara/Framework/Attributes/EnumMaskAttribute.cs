using System;
using UnityEngine;

namespace Pelsara.Framework.Attributes
{
    /// <summary>
    /// Adds an option in the editor of the class to allow for an integer to represent multiple enum masks
    /// Example: 2 | 8 == 10.
    /// This mix of enums would show in 10 in previous version of the editor, but now it should show 2 and 8 in a multi-dropdown select
    /// </summary>
    public class EnumMaskAttribute : PropertyAttribute
    {
        /// <summary>
        /// Not checked to be an enum, unlike EnumAsIndexAttribute; values of the type should be
        /// single-bit flags so they combine into one mask.
        /// </summary>
        public Type enumType;
        public EnumMaskAttribute(Type enumType)
        {
            this.enumType = enumType;
        }
    }
}
