using System;
using Infrastructure.DataContract.Message;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// Wraps a payload in the Request that the services take.
    /// </summary>
    public static class RequestHelper
    {
        public static Request<T> CreateRequest<T>(T dataContract)
        {
            return new Request<T>(dataContract);
        }

        /// <summary>
        /// A request that carries only the unique identifier of an item.
        /// </summary>
        public static Request<DataContractBase> CreateRequest(Guid uniqueId)
        {
            return new Request<DataContractBase>(new DataContractBase(uniqueId));
        }
    }
}
