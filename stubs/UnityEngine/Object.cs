// Part of the Unity stand-in: the base of every engine object; a destroyed object compares equal to null.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";

        /// <summary>
        /// Set once the object is destroyed; from then on it compares equal to null.
        /// </summary>
        internal bool isDestroyed;

        /// <summary>
        /// A component's name is its GameObject's name.
        /// </summary>
        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return objectName;
        }

        internal virtual void SetName(string value)
        {
            objectName = value;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xIsNull = x is null || x.isDestroyed;
            bool yIsNull = y is null || y.isDestroyed;
            if (xIsNull || yIsNull)
            {
                return xIsNull && yIsNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        /// <summary>
        /// A copy of the object. For a GameObject or a component, the whole GameObject tree is copied with
        /// its components and their serialized fields; references into the tree point into the copy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return (T)ObjectCopier.Copy(original);
        }

        /// <summary>
        /// Destroys the object at the end of the frame; a GameObject takes its children with it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            Engine.DestroyAtEndOfFrame(obj);
        }

        /// <summary>
        /// Keeps the root of the target's GameObject, and so its whole tree, across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var component = target as Component;
            var gameObject = component is null ? target as GameObject : component.gameObject;
            if (gameObject is null)
            {
                return;
            }
            var root = gameObject.transform;
            while (root.parentTransform is not null)
            {
                root = root.parentTransform;
            }
            root.gameObject.keptOnLoad = true;
        }

        /// <summary>
        /// The first component of type T on an active GameObject, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var component in Engine.CollectActiveComponents())
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
