/*
 * The counts are nullable ints, so a count that was never set is null and stays distinct from a
 * real count of zero.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListTransactionsCountResponseDataContract : DataContractBase
    {
        [DataMember]
        public int? RxRequestsCount { get; set; }

        [DataMember]
        public int? PreAuthorizedRefillsCount { get; set; }

        [DataMember]
        public int? ErarsCount { get; set; }

        [DataMember]
        public int? DocumentsCount { get; set; }
    }
}
