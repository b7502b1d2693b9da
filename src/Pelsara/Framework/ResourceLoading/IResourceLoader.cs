/*
 * Registry of IResourceReference entries that can be looked up by load ID or by Unity GUID, with
 * Count and Contains. GetInstance returns a Unity Object for a load ID, either untyped or as T.
 */
using UnityEngine;

namespace Pelsara.Framework.ResourceLoading
{
    public interface IResourceLoader
    {
        int Count { get; }

        bool Contains(string loadId);

        Object GetInstance(string loadId);

        T GetInstance<T>(string loadId) where T : Object;

        void AddReference(IResourceReference reference);

        void RemoveReference(IResourceReference reference);

        IResourceReference ReferenceByLoadId(string loadId);

        IResourceReference ReferenceByGUID(string guid);
    }
}
