/*
 * Describes a payment summary request: the third parties to include, and a start and end date-time
 * checked by UtcDateValidator. It also carries an optional claim trace number and flags for
 * sorting by that number and for adding daily subtotals. Unset flags are false and an unset array
 * is null.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ReadPaymentSummaryDataContract
    {
        [DataMember]
        public Guid[] ThirdPartiesUniqueIds { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime StartDateTime { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime EndDateTime { get; set; }

        [DataMember]
        public string ClaimTraceNumber { get; set; }

        [DataMember]
        public bool SortByClaimTraceNumber { get; set; }

        [DataMember]
        public bool IncludeDailySubtotals { get; set; }
    }
}
