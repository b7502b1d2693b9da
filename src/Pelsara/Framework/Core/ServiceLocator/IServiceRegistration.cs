/*
 * Declares ServiceInstanceState (None, Registered, Ready) and a disposable service registration
 * whose GetInstance returns an untyped object.
 */
using System;

namespace Pelsara.Framework.Core.ServiceLocator
{
    public enum ServiceInstanceState
    {
        None,
        Registered,
        Ready
    }

    public interface IServiceRegistration : IDisposable
    {
        object GetInstance();
    }
}
