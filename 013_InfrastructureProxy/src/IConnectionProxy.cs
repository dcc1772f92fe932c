using System;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Interface to abstract the access to non http services
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IConnectionProxy<T> : IDisposable
    {
        /// <summary>
        /// Calls this instance.
        /// </summary>
        /// <returns></returns>
        T Call { get; }
    }
}
