/*
 * Serializable preview event based on DataContractBase, naming the preview type and carrying a
 * claim message and a claim response; this class requires neither to be set.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Claim;

namespace Pharmacy.DataContract.Communication
{
    [DataContract]
    public class CommunicationPreviewEventDataContract : DataContractBase
    {
        [DataMember]
        public CommunicationPreviewType CommunicationPreviewType { get; set; }

        [DataMember]
        public ClaimMessageDataContract ClaimMessageDataContract { get; set; }

        [DataMember]
        public ClaimResponseDataContract ClaimResponseDataContract { get; set; }
    }
}
