using System.Runtime.Serialization;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.ProfessionalService;


namespace Pharmacy.DataContract.Workflow.Claim
{
    /// <summary>
    /// Outcome of a provider claim step, returned to the workflow.
    /// </summary>
    [DataContract]
    public class ProviderClaimResponseDataContract
    {
        /// <summary>
        /// Used to cancel Workflow
        /// </summary>
        [DataMember]
        public bool CancelWorkflow { get; set; }
        /// <summary>
        /// Used for Edit Mode action result
        /// </summary>
        [DataMember]
        public bool EditModeResult { get; set; }
        /// <summary>
        /// Occurs when claim has been performed
        /// </summary>
        [DataMember]
        public bool ClaimPerformed { get; set; }
        /// <summary>
        /// Return value if the paiement synchronize
        /// </summary>
        [DataMember]
        public PrescriptionServiceClaimTransactionDataContract SynchronizePaymentReversalClaimTransaction { get; set; }
        /// <summary>
        /// Show or hide accumulated displayed
        /// </summary>
        [DataMember]
        public bool AccumulateClaimsDisplayed { get; set; }
        /// <summary>
        /// Professional service after the claim, so the caller can pick up any changes.
        /// </summary>
        [DataMember]
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
        /// <summary>
        /// When true, the claim is queued instead of being sent right away.
        /// </summary>
        [DataMember]
        public bool QueueClaim { get; set; }
    }
}
