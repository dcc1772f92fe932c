/*
 * Wraps a single claim response as the result payload of a data contract.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Claim;

namespace Pharmacy.DataContract.Workflow.Claim
{
    public class ClaimingResultDataContract : DataContractBase
    {
        public ClaimResponseDataContract Response { get; set; }
    }
}
