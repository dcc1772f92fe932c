/*
 * Forwards queue-initialization requests to the service reached through the TcpBaseProxy base,
 * returning the Guid it hands back and releasing the proxy after every call.
 */
using Infrastructure.DataContract.Commerce;
using Infrastructure.DataContract.Data;
using Infrastructure.Interface;
using System;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Implements the interface it forwards to, so it fits wherever
    /// ICommerceInitializationProcessingService is expected.
    /// </summary>
    public class CommerceInitializationProcessingProxy :
        TcpBaseProxy<ICommerceInitializationProcessingService>, ICommerceInitializationProcessingService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommerceInitializationProcessingProxy"/> class.
        /// </summary>
        public CommerceInitializationProcessingProxy()
            : base("CommerceInitializationProcessingServiceEndPoint")
        {
        }

        #region ICommerceInitializationProcessingService Members

        /// <summary>Queues the initialization task.</summary>
        /// <param name="queueSystemInitializationDataContract">Queue System Initialization DataContract</param>
        /// <returns>New Task Identifier</returns>
        public Guid QueueInitializationTask(SimpleContextRequestDataContract<QueueSystemInitializationDataContract> queueSystemInitializationDataContract)
        {
            // Each call takes its own proxy, and using disposes it whether the call returns or
            // throws, so none is held between calls.
            using (var proxy = GetProxy())
            {
                return proxy.Call.QueueInitializationTask(queueSystemInitializationDataContract);
            }
        }

        #endregion
    }
}
