// Part of the Unity stand-in: GameObject, a node of the scene tree holding components; activation runs Awake/OnEnable/OnDisable.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        // The Transform (or RectTransform) is always the first component.
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keptOnLoad;
        private Transform transformValue;

        /// <summary>
        /// A new active GameObject at the root of the scene, with only a Transform.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transformValue = new Transform();
            transformValue.owner = this;
            components.Add(transformValue);
            Engine.roots.Add(this);
        }

        public Transform transform
        {
            get { return transformValue; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        /// <summary>
        /// Active itself and under active parents.
        /// </summary>
        public bool activeInHierarchy
        {
            get
            {
                var parent = transformValue.parentTransform;
                return !isDestroyed && activeSelfValue && (parent is null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            RefreshActivation(wasActive);
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        /// <summary>
        /// Every T on this GameObject and below it, depth first; inactive GameObjects only if asked.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            CollectComponents(includeInactive, found);
            return found.ToArray();
        }

        /// <summary>
        /// Calls the method so named on every MonoBehaviour of this object (the play stand-in uses it to deliver
        /// physics messages such as OnTriggerEnter).
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Messages.Send(component, methodName, value);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the components the type requires first. On an active GameObject the new component gets
        /// Awake and OnEnable at once. Adding a RectTransform replaces the Transform.
        /// </summary>
        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                Type requiredType = required.m_Type0;
                if (requiredType != null && !requiredType.IsAbstract && FindComponent(requiredType) is null)
                {
                    AddComponent(requiredType);
                }
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transformValue is RectTransform))
                {
                    UseRectTransform();
                }
                return transformValue;
            }

            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            if (activeInHierarchy)
            {
                component.Activate();
            }
            return component;
        }

        /// <summary>
        /// Swaps the Transform for a RectTransform in the same place of the tree.
        /// </summary>
        internal void UseRectTransform()
        {
            var rectTransform = new RectTransform();
            rectTransform.owner = this;
            transformValue.MoveTo(rectTransform);
            components[0] = rectTransform;
            transformValue.isDestroyed = true;
            transformValue = rectTransform;
        }

        private Component FindComponent(Type type)
        {
            return components.Find(component => type.IsInstanceOfType(component));
        }

        private void CollectComponents<T>(bool includeInactive, List<T> found)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (var component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            foreach (var child in transformValue.children)
            {
                child.gameObject.CollectComponents(includeInactive, found);
            }
        }

        /// <summary>
        /// Runs the activation or deactivation messages if being active in the hierarchy has changed.
        /// </summary>
        internal void RefreshActivation(bool wasActive)
        {
            bool isActive = activeInHierarchy;
            if (isActive == wasActive)
            {
                return;
            }
            if (isActive)
            {
                Activate();
            }
            else
            {
                Deactivate();
            }
        }

        /// <summary>
        /// Awake/OnEnable on each component, then the same for each active child; stops if a message
        /// deactivates this GameObject.
        /// </summary>
        internal void Activate()
        {
            foreach (var component in components.ToArray())
            {
                if (!activeInHierarchy)
                {
                    return;
                }
                component.Activate();
            }
            foreach (var child in transformValue.children.ToArray())
            {
                if (child.gameObject.activeSelfValue && activeInHierarchy)
                {
                    child.gameObject.Activate();
                }
            }
        }

        private void Deactivate()
        {
            foreach (var component in components.ToArray())
            {
                component.RefreshEnabled();
            }
            foreach (var child in transformValue.children.ToArray())
            {
                if (child.gameObject.activeSelfValue)
                {
                    child.gameObject.Deactivate();
                }
            }
        }
    }
}
