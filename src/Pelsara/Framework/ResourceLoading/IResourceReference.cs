/*
 * Resource handle exposing a Unity GUID and a load ID; UpdateReference takes a target Object and
 * CreateInstance returns an Object.
 */
using UnityEngine;

namespace Pelsara.Framework.ResourceLoading
{
    public interface IResourceReference
    {
        string UnityGUID { get; }

        string LoadID { get; }

        void UpdateReference(Object target);

        Object CreateInstance();
    }
}
