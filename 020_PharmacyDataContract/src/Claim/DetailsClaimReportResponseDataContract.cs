using Infrastructure.DataContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class DetailsClaimReportResponseDataContract : BaseClaimResponseDataContract<DetailsClaimReportRequestDataContract>
    {
        [DataMember]
        public IEnumerable<ClaimDetail> ClaimDetails;

        /// <summary>
        /// Fixed at 14; the private setter ignores the incoming value on deserialization,
        /// so the receiving side always reads 14.
        /// </summary>
        [DataMember]
        public short PageSize { get { return 14; } private set { } }
        [DataMember]
        public long TotalTransaction { get; set; }

        [DataContract]
        public class ClaimDetail : DataContractBase
        {
            [DataMember]
            public long RxNumber { get; set; }

            /// <summary>
            /// Stored as float, so the amount can lose cents precision compared with the decimal
            /// amounts elsewhere.
            /// </summary>
            [DataMember]
            public float Amount { get; set; }
        }
    }
}
