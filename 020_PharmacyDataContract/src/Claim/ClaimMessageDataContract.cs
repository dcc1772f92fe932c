/*
 * Holds one message sent to an external claim system: license type, message kind, card,
 * third-party id, raw message text, transaction number and the validation messages produced for
 * it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.Common.ExternalSystem.MessageBuilders;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class ClaimMessageDataContract : DataContractBase
    {
        [DataMember]
        public LicenseType LicenseType { get; set; }

        [DataMember]
        public ExternalSystemMessages ExternalSystemMessage { get; set; }

        /// <summary>
        /// Typed as DataContractBase, so any contract deriving from it can be assigned.
        /// </summary>
        [DataMember]
        public DataContractBase Card { get; set; }

        [DataMember]
        public System.Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int UniqueTransactionId { get; set; }
        
        [DataMember]
        public List<ClaimValidationMessage> ValidationMessages { get; set; }
    }
}
