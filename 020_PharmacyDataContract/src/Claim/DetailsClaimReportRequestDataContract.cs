/*
 * Extends the summary report request with a transaction code and paging counters: total
 * transactions, page transactions and the record to begin from.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class DetailsClaimReportRequestDataContract : SummaryClaimsReportRequestDataContract
    {
        [DataMember]
        public EnumTrxCode CodeTransactionCode { get; set; }

        [DataMember]
        public long TotalTransaction { get; set; }
        [DataMember]
        public long PageTransaction { get; set; }
        [DataMember]
        public long BeginningOfRecord { get; set; }
    }
}
