using UnityEngine;

namespace Pelsara.Framework.Core.ServiceLocator
{
    /// <summary>
    /// A service wrapper/interface that that decouples the service from all others except what they list as interfaces.
    /// 
    /// This prefered to the singleton design pattern.
    /// </summary>
    public interface IServiceLocator
    {
        /// <summary>
        /// When allowNullService is left at true, a missing service may come back as null.
        /// </summary>
        T GetService<T>(bool allowNullService = true) where T : class;
        /// <summary>
        /// The id-keyed overloads keep several registrations of the same T apart.
        /// </summary>
        T GetService<T>(object id, bool allowNullService = true) where T : class;

        void RegisterNullService<T, C>();

        void Register<T, C>();
        void RegisterPrefab<T>(Object prefab) where T : class;
        void RegisterInstance<T>(T instance);

        void Register<T, C>(object id);
        void RegisterPrefab<T>(Object prefab, object id) where T : class;
        void RegisterInstance<T>(T instance, object id);

        /// <summary>
        /// Removal must use the same id as the matching registration.
        /// </summary>
        void Remove<T, C>();
        void Remove<T, C>(object id);  
        void RemoveAll();     
    }
}
