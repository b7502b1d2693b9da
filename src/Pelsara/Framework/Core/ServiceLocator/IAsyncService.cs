namespace Pelsara.Framework.Core.ServiceLocator
{
    /// <summary>
    /// When a constructor is create that inherits this, the service system must call IsServiceReady until it returns true.
    /// This is to allow services to perform asynch operations in their constructors.
    /// </summary>
    public interface IAsyncService
    {
        /// <summary>
        /// Polled repeatedly; the service must not be used until this returns true.
        /// </summary>
        bool IsServiceReady { get; }
    }
}
