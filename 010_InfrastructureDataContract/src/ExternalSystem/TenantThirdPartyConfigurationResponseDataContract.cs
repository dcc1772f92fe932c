/*
 * Response to a tenant third-party configuration request. It returns the request, a new password,
 * an optional expiry and an error message.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.ExternalSystem
{

    public class TenantThirdPartyConfigurationResponseDataContract : DataContractBase
    {
        /// <summary>
        /// Request is a field, while the other members are properties.
        /// </summary>
        [DataMember]
        public TenantThirdPartyConfigurationDataContract Request;

        [DataMember]
        public string NewPassword { get; set; }

        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        [DataMember]
        public StringDataContract MessageError { get; set; }
    }
}
