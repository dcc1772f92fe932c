/*
 * Pairs a base claim request with a claim message contract and a flag asking that the
 * communication be previewed.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Claim;

namespace Pharmacy.DataContract.Workflow.Claim
{
    public class ClaimingRequestParamDataContract : DataContractBase
    {
        public BaseClaimRequestDataContract Request { get; set; }
        public ClaimMessageDataContract ClaimMessageDataContract { get; set; }
        public bool PreviewCommunication { get; set; }
    }
}
