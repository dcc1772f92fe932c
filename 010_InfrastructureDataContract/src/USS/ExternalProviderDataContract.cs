/*
 * Describes one external provider by name and address. It is identified by the pair of member id
 * and service id, which ExternalProviderComparer uses for equality.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.USS
{
    [DataContract]
    public class ExternalProviderDataContract : DataContractBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string MemberId { get; set; }

        [DataMember]
        public Guid ServiceUniqueId { get; set; }

    }
}
