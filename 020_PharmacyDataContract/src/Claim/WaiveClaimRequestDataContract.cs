/*
 * Carries what a claim waiver needs: the claim transactions, the expected number of claims, the
 * ability to waive, the total cost, and discount display options with an optional patient
 * discount. It also carries a previous waiver response.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow.Notification;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class WaiveClaimRequestDataContract
    {
        [DataMember]
        public List<BaseClaimTransactionDataContract> ClaimTransactions { get; set; }

        [DataMember]
        public int NbrOfClaimExpected { get; set; }

        [DataMember]
        public AbilityToWaive AbilityToWaive { get; set; }

        [DataMember]
        public bool DisplayDiscount { get; set; }

        [DataMember]
        public WaiveClaimResponseDataContract WaiveClaimResponseDataContract { get; set; }

        [DataMember]
        public bool ShowDiscountOnly { get; set; }

        [DataMember]
        public decimal TotalCost { get; set; }

        /// <summary>
        /// The nullable properties below stay null when no notification or patient discount
        /// applies.
        /// </summary>
        [DataMember]
        public NotificationIdentifier? NotificationIdentifier { get; set; }

        [DataMember]
        public DiscountType? PatientDiscountType { get; set; }

        [DataMember]
        public decimal? PatientDiscount { get; set; }

        [DataMember]
        public bool DisplaySecondPopupForDiscount { get; set; }

    }
}
