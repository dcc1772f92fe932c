using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Prescription service claimed workflow event placeholder
    /// </summary>
    public class PrescriptionServiceClaimedWorkflowEvent
    {
        /// <summary>
        /// Claim transactions
        /// </summary>
        public BaseClaimTransactionDataContract[] ClaimTransactions { get; set; }

        /// <summary>
        /// Claim Results
        /// </summary>
        public PrescriptionServiceClaimResultDataContract[] ClaimResults { get; set; }

        /// <summary>
        /// Rx Cost
        /// </summary>
        public decimal RxCost {  get; set; }

        /// <summary>
        /// Pharmacist fee
        /// </summary>
        public decimal PharmacistFee {  get; set; }

        /// <summary>
        /// Price code
        /// </summary>
        public string PriceCode { get; set; }

        /// <summary>
        /// Price code description
        /// </summary>
        public string PriceCodeDescription { get; set; }
    }
}
