/*
 * A claim response whose base is typed on BaseClaimRequestDataContract. It adds the insurer's
 * claim status and three short message fields, and can be built from a ClaimResponseDataContract.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class CommunicationResponseDataContract : BaseClaimResponseDataContract<BaseClaimRequestDataContract>
    {
        public CommunicationResponseDataContract(){}

        /// <summary>
        /// CopyFrom is given claimResponse, and then the four properties declared in this class are
        /// assigned one by one from it.
        /// </summary>
        public CommunicationResponseDataContract( ClaimResponseDataContract claimResponse )
            : base()
        {
            CopyFrom(claimResponse);

            InsuranceClaimStatus = claimResponse.InsuranceClaimStatus;
            MessageData1 = claimResponse.MessageData1;
            MessageData2 = claimResponse.MessageData2;
            MessageData3 = claimResponse.MessageData3;
        }

        #region "Propriétés"

        [DataMember]
        public ClaimStatus InsuranceClaimStatus { get; set; }

        /// <summary>
        /// StringLength only limits the value when a DataAnnotations validator checks it; a longer
        /// string can still be set.
        /// </summary>
        [DataMember]
        [StringLength(40)]
        public string MessageData1 { get; set; }

        [DataMember]
        [StringLength(40)]
        public string MessageData2 { get; set; }

        [DataMember]
        [StringLength(40)]
        public string MessageData3 { get; set; }

        #endregion       
    }
}
