/*
 * Checks that references hand out an async service only once it reports ready, serve callers that
 * waited before a service existed, and build a type-registered service once on first use.
 */
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;
using Xunit;

namespace Tests.Framework
{
    [Collection("Engine")]
    public class ServiceLocatorTests
    {
        private interface IGreeter { }

        private class Greeter : IGreeter { }

        private class SlowService : IAsyncService
        {
            /// <summary>
            /// IsServiceReady is settable so the test decides when the service counts as ready.
            /// </summary>
            public bool IsServiceReady { get; set; }
        }

        [Fact]
        public void AnAsyncServiceIsHandedOutOnceItIsReady()
        {
            Engine.Reset();
            ServiceLocator.Instance.RemoveAll();
            var service = new SlowService();
            ServiceLocator.Instance.RegisterInstance(service);
            int calls = 0;
            // The callback does not run while the service is unready, and runs exactly once after
            // it becomes ready and two frames pass.
            new ServiceReference<SlowService>().WaitForInstance(instance => calls++);

            Engine.RunFrame();
            Assert.Equal(0, calls);

            service.IsServiceReady = true;
            Engine.RunFrame();
            Engine.RunFrame();
            Assert.Equal(1, calls);
        }

        [Fact]
        public void ReportInstanceReadyServesThoseWaitingBeforeTheServiceExisted()
        {
            ServiceLocator.Instance.RemoveAll();
            SlowService received = null;
            new ServiceReference<SlowService>().WaitForInstance(instance => received = instance);
            Assert.Null(ServiceLocator.Instance.GetService<SlowService>());

            var service = new SlowService();
            // ReportInstanceReady both answers the earlier waiter and registers the instance for
            // GetService.
            ServiceLocator.Instance.ReportInstanceReady(service);

            Assert.Same(service, received);
            Assert.Same(service, ServiceLocator.Instance.GetService<SlowService>());
        }

        [Fact]
        public void AServiceRegisteredByTypeIsMadeOnceOnFirstUse()
        {
            ServiceLocator.Instance.RemoveAll();
            ServiceLocator.Instance.Register<IGreeter, Greeter>();
            var reference = new ServiceReference<IGreeter>();
            // Before first use the reference caches nothing; reading Reference builds a Greeter,
            // which the locator then returns again.
            Assert.Null(reference.CachedReference);

            IGreeter greeter = reference.Reference;

            Assert.IsType<Greeter>(greeter);
            Assert.Same(greeter, ServiceLocator.Instance.GetService<IGreeter>());
        }
    }
}
