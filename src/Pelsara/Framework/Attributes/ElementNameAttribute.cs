using UnityEngine;

namespace Pelsara.Framework.Attributes
{
    /// <summary>
    /// Allows for you to change the name of lists displayed in the class inspector.
    /// For instance if you have a list of Floats and each element should denote a size being small, medium or large.
    /// </summary>
    public class ElementNameAttribute : PropertyAttribute
    {
        private string name;

        public ElementNameAttribute(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Added to the element index when building labels, so numbering can start from a value
        /// other than zero.
        /// </summary>
        private int startIndexOffset;

        public int StartIndexOffset
        {
            get
            {
                return startIndexOffset;
            }
            set
            {
                startIndexOffset = value;
            }
        }

    }
}
