/*
 * Returns the services read by a request as a serializable list.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Infrastructure.DataContract.USS
{
    [CollectionDataContract]
    public class ReadServiceResultDataContract : List<ServiceDataContract>
    {
        public ReadServiceResultDataContract()
        {
        }

        /// <summary>
        /// Copies the given services into the list through the List constructor.
        /// </summary>
        public ReadServiceResultDataContract(IEnumerable<ServiceDataContract> services):base (services)
        {
        }
    }
}
