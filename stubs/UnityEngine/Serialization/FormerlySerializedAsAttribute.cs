// Part of the Unity stand-in: FormerlySerializedAs, the old name of a serialized field.
using System;

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        private readonly string formerName;

        public FormerlySerializedAsAttribute(string oldName)
        {
            formerName = oldName;
        }

        public string oldName
        {
            get { return formerName; }
        }
    }
}
