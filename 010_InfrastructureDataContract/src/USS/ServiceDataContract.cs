/*
 * Describes one external service by its name and service type.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.USS.Enum;

namespace Infrastructure.DataContract.USS
{
    [DataContract]
    public class ServiceDataContract : DataContractBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public ExternalServiceType Type { get; set; }
    }
}
