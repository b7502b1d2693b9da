/*
 * Maps a service type plus an optional id to one registration holding how to create the service,
 * its instance, its state and the callbacks waiting on it. Lookups create the instance lazily
 * through Resolve, and every created or supplied instance goes through OnInstanceCreated. That
 * marks it Ready, or starts a routine polling an IAsyncService, and then runs the waiting
 * callbacks whose state has been reached. Null services sit in a separate per-type table that
 * GetService uses only as a fallback. One shared locator is made on the first read of Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Routines;

namespace Pelsara.Framework.Core.ServiceLocator
{
    /// <summary>
    /// Holds the game's services by type (and optional id). Services registered by type or prefab are
    /// created on first request. An IAsyncService stays Registered until IsServiceReady turns true (it is
    /// polled every frame) or until it reports itself through ReportInstanceReady; then it is Ready.
    /// </summary>
    public class ServiceLocator : IServiceLocator
    {
        private class ServiceRegistration : IServiceRegistration
        {
            public Type implementationType;
            public Func<object> create;
            public object instance;
            public ServiceInstanceState state;
            /// <summary>
            /// Each entry pairs the state a caller waits for with its callback; entries are removed
            /// as they run, so each fires once.
            /// </summary>
            public readonly List<KeyValuePair<ServiceInstanceState, Action<object>>> waiting = new List<KeyValuePair<ServiceInstanceState, Action<object>>>();

            public object GetInstance()
            {
                return instance;
            }

            public void Dispose()
            {
                create = null;
                instance = null;
                state = ServiceInstanceState.None;
            }
        }

        private static ServiceLocator instance;

        /// <summary>
        /// The key is type plus id, so Register&lt;T,C&gt;() and Register&lt;T,C&gt;("boss") are
        /// separate registrations, and a null id is a key of its own.
        /// </summary>
        private readonly Dictionary<KeyValuePair<Type, object>, ServiceRegistration> registrations = new Dictionary<KeyValuePair<Type, object>, ServiceRegistration>();
        private readonly Dictionary<Type, ServiceRegistration> nullServices = new Dictionary<Type, ServiceRegistration>();

        public static ServiceLocator Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ServiceLocator();
                }
                return instance;
            }
        }

        #region Lookup

        public T GetService<T>(bool allowNullService = true) where T : class
        {
            return GetService<T>(null, allowNullService);
        }

        public T GetService<T>(object id, bool allowNullService = true) where T : class
        {
            // Passing false means a plain lookup never adds an empty registration.
            ServiceRegistration registration = GetRegistration(typeof(T), id, false);
            object service = registration != null ? Resolve(registration) : null;

            // The null service is tried only when no registered one yields an instance, e.g. when
            // T is unregistered or its factory returned null.
            if (service == null && nullServices.TryGetValue(typeof(T), out registration))
            {
                service = Resolve(registration);
            }
            if (service == null && !allowNullService)
            {
                throw new InvalidOperationException("No service is registered for " + typeof(T).Name);
            }
            // The as cast gives null rather than throwing when the stored object is not a T.
            return service as T;
        }

        /// <summary>
        /// Runs onInstance with the service once it reaches state, at once if it already has. A service
        /// registered by type is created for this; one not registered yet is waited for.
        /// </summary>
        public void WaitForInstance<T>(Action<T> onInstance, ServiceInstanceState state = ServiceInstanceState.Ready) where T : class
        {
            // Passing true adds an empty registration when T is unknown, so a later Register for T
            // finds these waiting callbacks.
            ServiceRegistration registration = GetRegistration(typeof(T), null, true);
            Resolve(registration);

            // States compare in the enum's order, so a callback is met by any state at or past the
            // one it asked for.
            if (registration.instance != null && registration.state >= state)
            {
                onInstance((T)registration.instance);
            }
            else
            {
                registration.waiting.Add(new KeyValuePair<ServiceInstanceState, Action<object>>(state, service => onInstance((T)service)));
            }
        }

        /// <summary>
        /// Marks the instance registered under T as Ready (registering it if it is not) and runs the
        /// callbacks waiting for it.
        /// </summary>
        public void ReportInstanceReady<T>(T instance) where T : class
        {
            ServiceRegistration registration = GetRegistration(typeof(T), null, true);
            // This overwrites any instance already stored and skips the IAsyncService check.
            registration.instance = instance;
            registration.state = ServiceInstanceState.Ready;
            RunWaiting(registration);
        }

        #endregion

        #region Registration

        public void RegisterNullService<T, C>()
        {
            // The null service is keyed by T alone, with no id, and a second call replaces the
            // first.
            nullServices[typeof(T)] = new ServiceRegistration { implementationType = typeof(C), create = () => Activator.CreateInstance(typeof(C)) };
        }

        public void Register<T, C>()
        {
            Register<T, C>(null);
        }

        public void Register<T, C>(object id)
        {
            // Activator.CreateInstance needs C to have a public parameterless constructor.
            Register(typeof(T), id, typeof(C), () => Activator.CreateInstance(typeof(C)), null);
        }

        public void RegisterPrefab<T>(UnityEngine.Object prefab) where T : class
        {
            RegisterPrefab<T>(prefab, null);
        }

        public void RegisterPrefab<T>(UnityEngine.Object prefab, object id) where T : class
        {
            Register(typeof(T), id, typeof(T), () =>
            {
                // Instantiate may return a GameObject or a Component copy; either way the whole
                // GameObject is kept across scene loads and its T component is returned.
                UnityEngine.Object copy = UnityEngine.Object.Instantiate(prefab);
                UnityEngine.GameObject gameObject = copy as UnityEngine.GameObject ?? ((UnityEngine.Component)copy).gameObject;
                UnityEngine.Object.DontDestroyOnLoad(gameObject);
                return gameObject.GetComponent<T>();
            }, null);
        }

        public void RegisterInstance<T>(T instance)
        {
            RegisterInstance(instance, null);
        }

        public void RegisterInstance<T>(T instance, object id)
        {
            // The implementation type is the instance's runtime type, so Remove<T,C> must name
            // that exact type to remove it.
            Register(typeof(T), id, instance.GetType(), null, instance);
        }

        public void Remove<T, C>()
        {
            Remove<T, C>(null);
        }

        public void Remove<T, C>(object id)
        {
            ServiceRegistration registration = GetRegistration(typeof(T), id, false);
            // Removal happens only when C equals the registered implementation type; otherwise the
            // call does nothing.
            if (registration != null && registration.implementationType == typeof(C))
            {
                // Dispose clears the instance first, so a routine still polling this registration
                // sees a different instance and does not mark it Ready.
                registration.Dispose();
                registrations.Remove(new KeyValuePair<Type, object>(typeof(T), id));
            }
        }

        public void RemoveAll()
        {
            foreach (ServiceRegistration registration in registrations.Values)
            {
                registration.Dispose();
            }
            registrations.Clear();
            // Callbacks still waiting in the removed registrations are dropped with them.
            nullServices.Clear();
        }

        #endregion

        #region Internal

        private void Register(Type type, object id, Type implementationType, Func<object> create, object instance)
        {
            // Registering again reuses the existing entry, keeping its waiting callbacks but
            // replacing its factory, instance and state.
            ServiceRegistration registration = GetRegistration(type, id, true);
            registration.implementationType = implementationType;
            registration.create = create;
            registration.instance = instance;
            registration.state = ServiceInstanceState.Registered;

            if (instance != null)
            {
                // A supplied instance counts as created at once.
                OnInstanceCreated(registration);
            }
            else if (registration.waiting.Count > 0)
            {
                // With no instance, the service is created now only if callbacks already wait for
                // it; otherwise creation waits for the first lookup.
                Resolve(registration);
            }
        }

        private ServiceRegistration GetRegistration(Type type, object id, bool add)
        {
            var key = new KeyValuePair<Type, object>(type, id);
            ServiceRegistration registration;
            if (!registrations.TryGetValue(key, out registration) && add)
            {
                registration = new ServiceRegistration();
                registrations.Add(key, registration);
            }
            return registration;
        }

        private object Resolve(ServiceRegistration registration)
        {
            // An instance is created at most once per registration; a factory that returned null
            // is called again on the next lookup.
            if (registration.instance == null && registration.create != null)
            {
                registration.instance = registration.create();
                OnInstanceCreated(registration);
            }
            return registration.instance;
        }

        private void OnInstanceCreated(ServiceRegistration registration)
        {
            IAsyncService asyncService = registration.instance as IAsyncService;
            // A service that is not async becomes Ready at once; an async one keeps its current
            // state while the routine polls.
            if (asyncService == null || asyncService.IsServiceReady)
            {
                registration.state = ServiceInstanceState.Ready;
            }
            else
            {
                Routine.Start(WaitUntilReady(registration, asyncService));
            }
            // Runs even when the state is not yet Ready, so callbacks that asked for a lower state
            // can fire now.
            RunWaiting(registration);
        }

        private IEnumerator WaitUntilReady(ServiceRegistration registration, IAsyncService asyncService)
        {
            while (!asyncService.IsServiceReady)
            {
                // yield return null waits one frame between checks.
                yield return null;
            }
            // The update is skipped when the registration was re-registered, disposed or already
            // reported Ready in the meantime.
            if (registration.instance == asyncService && registration.state != ServiceInstanceState.Ready)
            {
                registration.state = ServiceInstanceState.Ready;
                RunWaiting(registration);
            }
        }

        /// <summary>
        /// Runs, once each, the callbacks waiting for the state the service has reached.
        /// </summary>
        private void RunWaiting(ServiceRegistration registration)
        {
            // Due entries are copied and removed before any of them runs, so a callback that waits
            // again or reports readiness does not rerun itself or change the list being looped.
            var due = registration.waiting.FindAll(waiting => waiting.Key <= registration.state);
            registration.waiting.RemoveAll(waiting => waiting.Key <= registration.state);
            foreach (var waiting in due)
            {
                waiting.Value(registration.instance);
            }
        }

        #endregion
    }
}
