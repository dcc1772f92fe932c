using System.Runtime.Serialization;
using Pharmacy.DataContract.Claim;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Common;

namespace Pharmacy.DataContract.ExternalSystem
{
    /// <summary>
    /// Data contract for AHQ response
    /// </summary>
    [DataContract()]
    public class ExternalSystemResponseDataContract
    {
        /// <summary>
        /// Claim Request data contract
        /// </summary>
        [DataMember]
        public BaseClaimRequestDataContract Request { set; get; }
        /// <summary>
        /// Third Party data contract
        /// </summary>
        [DataMember]
        public ThirdPartyDataContract ThirdParty { set; get; }
        /// <summary>
        /// Code of response
        /// </summary>
        [DataMember]
        public ExternalSystemMessages RequestMessage { set; get; }

        /// <summary>
        /// Error message
        /// </summary>
        [DataMember]
        public StringDataContract MessageError { set; get; }
    }
}
