using System;
using UnityEngine;

namespace Pelsara.Framework.Attributes
{
    /// <summary>
    /// Converts an integer data field into an Enum datafield.
    /// Useful for when arrays are in use and semantic labeling is better
    /// </summary>
    public class EnumAsIndexAttribute : PropertyAttribute
    {
        private Type enumType;

        /// <summary>
        /// Initializes a new instance of the EnumAsIndexAttribute class.
        /// An enum type and the type that specifies the drop down options.
        /// </summary>
        /// <param name="enumType">The type of the enum.</param>
        public EnumAsIndexAttribute(Type enumType)
        {
            // Checked in the constructor so a wrong type fails when the attribute is created
            // rather than during inspector drawing.
            if (!enumType.IsEnum)
            {
                throw new Exception("Expected an enum type instead of " + enumType.Name);
            }
            this.enumType = enumType;
        }

        public Type EnumType
        {
            get
            {
                return enumType;
            }
        }
    }

}
