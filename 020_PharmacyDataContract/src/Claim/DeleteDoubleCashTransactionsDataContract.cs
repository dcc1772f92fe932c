/*
 * Names the duplicate cash transactions to delete and the services they belong to. A flag says
 * whether those services are professional services.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class DeleteDoubleCashTransactionsDataContract
    {
        [DataMember]
        public List<long> ClaimTransactionIds { get; set; }

        [DataMember]
        public List<long> ServiceIds { get; set; }

        [DataMember]
        public bool IsProfessionalService { get; set; }
    }
}
