/*
 * Carries a list of claim transactions, typed by their common base contract, as one payload.
 */
using System.Collections.Generic;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Claim;

namespace Pharmacy.DataContract.Workflow.Claim
{
    public class ClaimTransactionsDataContract : DataContractBase
    {
        public IList<BaseClaimTransactionDataContract> ClaimTransactions { get; set; }
    }
}
