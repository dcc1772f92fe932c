/*
 * Generic DIS response that returns a result of type T along with pagination information for the
 * query that produced it.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;


namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisQueryResponseDataContract<T> : DisResponseDataContract
    {
        [DataMember]
        public T Result { get; set; }

        [DataMember]
        public DisQueryPaginationInformation PaginationInformation { get; set; }
    }
}
