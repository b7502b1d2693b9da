// Part of the Unity stand-in: Component, a part of a GameObject, and the lifecycle state the engine keeps for it.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        // Lifecycle: Awake has run; OnEnable has run without a later OnDisable; Start has run.
        internal bool awoken;
        internal bool enableSent;
        internal bool started;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        internal override string GetName()
        {
            return owner is null ? base.GetName() : owner.name;
        }

        internal override void SetName(string value)
        {
            if (owner is null)
            {
                base.SetName(value);
            }
            else
            {
                owner.name = value;
            }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        /// <summary>
        /// The first T on this GameObject or below it, depth first, on active GameObjects only.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var found = owner.GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        /// <summary>
        /// The first T on this GameObject or above it, on active GameObjects only.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var ancestor = owner.transform; ancestor is not null; ancestor = ancestor.parentTransform)
            {
                if (ancestor.gameObject.activeInHierarchy)
                {
                    foreach (var component in ancestor.gameObject.components)
                    {
                        if (component is T found)
                        {
                            return found;
                        }
                    }
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }

        /// <summary>
        /// Called by the frame loop once a frame, after Update, on every active and enabled component;
        /// built-in components override it to keep their time.
        /// </summary>
        protected internal virtual void EngineTick(float deltaTime, float unscaledDeltaTime)
        {
        }

        /// <summary>
        /// Behaviours can be disabled; other components are enabled while they exist.
        /// </summary>
        internal virtual bool IsEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// The GameObject has become active in the hierarchy (or the component was added to an active one):
        /// Awake the first time, then OnEnable if enabled.
        /// </summary>
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Messages.Send(this, "Awake");
            }
            RefreshEnabled();
        }

        /// <summary>
        /// Sends OnEnable or OnDisable when being active and enabled has changed since the last one sent.
        /// </summary>
        internal void RefreshEnabled()
        {
            bool shouldBeEnabled = awoken && !isDestroyed && owner is not null && owner.activeInHierarchy && IsEnabled;
            if (shouldBeEnabled == enableSent)
            {
                return;
            }
            enableSent = shouldBeEnabled;
            Messages.Send(this, shouldBeEnabled ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// The end of the component: OnDisable if it was enabled, OnDestroy if it was ever awake.
        /// </summary>
        internal void Teardown()
        {
            if (enableSent)
            {
                enableSent = false;
                Messages.Send(this, "OnDisable");
            }
            if (awoken)
            {
                Messages.Send(this, "OnDestroy");
            }
            isDestroyed = true;
        }
    }
}
