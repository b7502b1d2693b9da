using System;

namespace Pelsara.Framework.Core.ServiceLocator
{
    /// <summary>
    /// A field-sized handle to a service. It needs no initializer: the service is looked up through
    /// ServiceLocator.Instance on the first read of Reference and cached in the field.
    /// </summary>
    [Serializable]
    public struct ServiceReference<T> where T : class
    {
        [NonSerialized]
        private T cachedReference;

        /// <summary>
        /// The service, resolved on first read and cached; null while no service of T is registered.
        /// </summary>
        public T Reference
        {
            get
            {
                if (cachedReference == null)
                {
                    cachedReference = ServiceLocator.Instance.GetService<T>();
                }
                return cachedReference;
            }
        }

        /// <summary>
        /// The cached service without resolving it: null when Reference was never read.
        /// </summary>
        public T CachedReference
        {
            get { return cachedReference; }
        }

        /// <summary>
        /// Runs onInstance with the service once it reaches state, at once if it already has.
        /// </summary>
        public void WaitForInstance(Action<T> onInstance, ServiceInstanceState state = ServiceInstanceState.Ready)
        {
            ServiceLocator.Instance.WaitForInstance(onInstance, state);
        }
    }
}
