// Part of the Unity stand-in: Instantiate's copy, made as Unity's serializer makes it (serialized fields only; references into the copied tree point into the copy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Copies a GameObject tree in three passes: CopyHierarchy builds the bare objects and maps
    /// each original to its copy, CopyState then fills the serialized fields through CopyValue,
    /// which swaps each mapped Object for its copy, and the root is activated last if it is active.
    /// </summary>
    internal static class ObjectCopier
    {
        // Plain serialized objects nested deeper than this are shared, not copied (Unity stops at 7).
        private const int MaxDepth = 10;

        private const BindingFlags AnyInstanceField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // The engine keeps the state of these classes itself; their fields are not copied.
        private static readonly HashSet<Type> engineClasses = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject),
            typeof(Transform), typeof(RectTransform)
        };

        internal static Object Copy(Object original)
        {
            var component = original as Component;
            var gameObject = component is null ? original as GameObject : component.gameObject;
            if (gameObject is null)
            {
                return CopyAsset(original);
            }

            var copies = new Dictionary<Object, Object>();
            var root = CopyHierarchy(gameObject, null, copies);
            root.name = gameObject.name + "(Clone)";
            root.transform.localPosition = gameObject.transform.position;
            root.transform.localRotation = gameObject.transform.rotation;
            foreach (var pair in copies)
            {
                if (pair.Key is Component source && !(source is Transform))
                {
                    CopyState(source, pair.Value, copies, 0);
                }
            }
            if (root.activeInHierarchy)
            {
                root.Activate();
            }
            return copies[original];
        }

        /// <summary>
        /// An object outside the GameObject tree (a ScriptableObject, a material...).
        /// </summary>
        private static Object CopyAsset(Object original)
        {
            var copy = (Object)CreateInstance(original.GetType());
            CopyState(original, copy, new Dictionary<Object, Object>(), 0);
            copy.name = original.name + "(Clone)";
            var scriptableObject = copy as ScriptableObject;
            if (scriptableObject is not null)
            {
                scriptableObject.Created();
            }
            return copy;
        }

        /// <summary>
        /// The GameObject and its children with new components of the same types, no fields copied yet
        /// and no messages sent.
        /// </summary>
        private static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name);
            copy.activeSelfValue = source.activeSelfValue;
            if (source.transform is RectTransform)
            {
                copy.UseRectTransform();
            }
            if (parent is not null)
            {
                copy.transform.Relink(parent);
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            copies[source] = copy;
            copies[source.transform] = copy.transform;

            foreach (var component in source.components)
            {
                if (!(component is Transform))
                {
                    var componentCopy = (Component)CreateInstance(component.GetType());
                    componentCopy.owner = copy;
                    copy.components.Add(componentCopy);
                    copies[component] = componentCopy;
                }
            }
            foreach (var child in source.transform.children)
            {
                CopyHierarchy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        private static void CopyState(object source, object target, Dictionary<Object, Object> copies, int depth)
        {
            var receiver = source as ISerializationCallbackReceiver;
            if (receiver != null)
            {
                receiver.OnBeforeSerialize();
            }
            for (var type = source.GetType(); type != null && type != typeof(object) && !engineClasses.Contains(type); type = type.BaseType)
            {
                foreach (var field in type.GetFields(AnyInstanceField))
                {
                    if (IsSerialized(field))
                    {
                        field.SetValue(target, CopyValue(field.GetValue(source), copies, depth));
                    }
                }
            }
            var behaviour = source as Behaviour;
            if (behaviour is not null)
            {
                ((Behaviour)target).enabledValue = behaviour.enabledValue;
            }
            receiver = target as ISerializationCallbackReceiver;
            if (receiver != null)
            {
                receiver.OnAfterDeserialize();
            }
        }

        /// <summary>
        /// Unity's rule: public or [SerializeField], not [NonSerialized] or readonly, of a type it can save.
        /// </summary>
        private static bool IsSerialized(FieldInfo field)
        {
            return (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                && !field.IsDefined(typeof(NonSerializedAttribute), false)
                && !field.IsInitOnly
                && IsSerializable(field.FieldType);
        }

        private static bool IsSerializable(Type type)
        {
            // Here any value type counts; Unity saves a custom struct only if it is marked
            // [Serializable].
            if (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());
            }
            if (IsList(type))
            {
                return IsSerializable(type.GetGenericArguments()[0]);
            }
            if (!type.IsClass || type.IsAbstract || typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            string space = type.Namespace ?? "";
            if (space.StartsWith("UnityEngine"))
            {
                return true;
            }
            return type.IsDefined(typeof(SerializableAttribute), false) && !space.StartsWith("System");
        }

        private static object CopyValue(object value, Dictionary<Object, Object> copies, int depth)
        {
            if (value is null)
            {
                // A null stays null here, whereas Unity's serializer makes a null array or list
                // empty and a null plain serializable object a new instance.
                return null;
            }
            var unityObject = value as Object;
            if (unityObject is not null)
            {
                Object copy;
                return copies.TryGetValue(unityObject, out copy) ? copy : value;
            }
            var type = value.GetType();
            // A struct is returned as it is, so any Object reference inside it still points into
            // the original tree; Unity remaps it.
            if (type.IsValueType || value is string || depth >= MaxDepth)
            {
                return value;
            }
            var array = value as Array;
            if (array != null)
            {
                var arrayCopy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    arrayCopy.SetValue(CopyValue(array.GetValue(i), copies, depth + 1), i);
                }
                return arrayCopy;
            }
            if (IsList(type))
            {
                var listCopy = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value)
                {
                    listCopy.Add(CopyValue(item, copies, depth + 1));
                }
                return listCopy;
            }
            // The copy keeps the value's runtime type, whereas Unity's serializer, without
            // SerializeReference, builds the field's declared type.
            var objectCopy = CreateInstance(type);
            CopyState(value, objectCopy, copies, depth + 1);
            return objectCopy;
        }

        private static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        /// <summary>
        /// A new instance through its parameterless constructor (so unserialized fields get their
        /// initial values), or a blank one when it has none.
        /// </summary>
        private static object CreateInstance(Type type)
        {
            var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return constructor != null ? constructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }
    }
}
