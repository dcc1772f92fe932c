/*
 * Request that selects services by one ExternalServiceType.
 */
using Infrastructure.DataContract.USS.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.USS
{
    [DataContract]
    public class ReadServiceListByTypeParamDataContract
    {
        [DataMember]
        public ExternalServiceType Type { get; set; }
    }
}
