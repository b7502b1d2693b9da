/*
 * Marks a field with the name of another field and a bool, both exposed read-only; the
 * parameterless constructor leaves the name null and WhenTrue false.
 */
using UnityEngine;

namespace Pelsara.Framework.Attributes
{
    public class ConditionalAttribute : PropertyAttribute
    {
        private string dependingOnField = null;
        private bool whenTrue;
        public ConditionalAttribute()
        {
            this.dependingOnField = null;
        }
        /// <summary>
        /// Both values are stored as given, with no check that the named field exists.
        /// </summary>
        public ConditionalAttribute(string dependingOnField, bool whenTrue)
        {
            this.dependingOnField = dependingOnField;
            this.whenTrue = whenTrue;
        }
        public string DependingOnField
        {
            get
            {
                return dependingOnField;
            }
        }

        public bool WhenTrue
        {
            get
            {
                return whenTrue;
            }
        }

    }
}
