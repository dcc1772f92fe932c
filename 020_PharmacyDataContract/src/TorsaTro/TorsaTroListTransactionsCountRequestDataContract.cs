/*
 * Four flags, one per kind of transaction, each matching a nullable count of the same kind in
 * TorsaTroListTransactionsCountResponseDataContract.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListTransactionsCountRequestDataContract : DataContractBase
    {
        [DataMember]
        public bool IncludeRxRequests { get; set; }

        [DataMember]
        public bool IncludePreAuthorizedRefills { get; set; }

        [DataMember]
        public bool IncludeErars { get; set; }

        [DataMember]
        public bool IncludeDocuments { get; set; }

    }
}
