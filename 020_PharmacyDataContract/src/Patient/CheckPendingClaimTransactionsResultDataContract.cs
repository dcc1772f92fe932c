/*
 * Serializable result with a single boolean member, HasPendingClaimTransactions, plus the members
 * inherited from DataContractBase.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Ressource.Patient;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class CheckPendingClaimTransactionsResultDataContract : DataContractBase
    {
        [DataMember]
        public bool HasPendingClaimTransactions { get; set; }
    }
}
