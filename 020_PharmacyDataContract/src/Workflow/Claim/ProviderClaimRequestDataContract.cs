using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Workflow.Claim
{
    /// <summary>
    /// Options for running a provider claim on a prescription service or a professional service.
    /// </summary>
    [DataContract]
    public class ProviderClaimRequestDataContract
    {
        /// <summary>
        /// Prescription service (prescription service, allowed quantities requests, options)
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }
        /// <summary>
        /// Professional service (professional service, options)
        /// </summary>
        [DataMember]
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
        /// <summary>
        /// Disable modify PrescriptionService
        /// </summary>
        [DataMember]
        public bool DisableModifyRx { get; set; }
        /// <summary>
        /// Disable modify ProfessionalService
        /// </summary>
        [DataMember]
        public bool DisableModifyClinicalService { get; set; }
        /// <summary>
        /// Disable sync payment with provider
        /// </summary>
        [DataMember]
        public bool DisableSynchronize { get; set; }
        /// <summary>
        /// Occurs in the context of creation, in this case the claim transaction will be invalid, instead of reversal to new claim transaction
        /// /// </summary>
        [DataMember]
        public bool IsCreation { get; set; }
        /// <summary>
        /// Occurs in the context of refill (new request), in this case the claim transaction will be invalid, instead of reversal to new claim transaction
        /// /// </summary>
        [DataMember]
        public bool IsRefill { get; set; }
        /// <summary>
        /// Indicate if the prescription sevice is a claim prescription
        /// </summary>
        [DataMember]
        public bool IsClaimPrescription { get; set; }
        /// <summary>
        /// Indicate that the claim is to re-claim prescription service (but with original (initial) claim transaction)
        /// </summary>
        [DataMember]
        public bool IsReclaiming { get; set; }
        /// <summary>
        /// Show or hide accumulated displayed
        /// </summary>
        [DataMember]
        public bool AccumulateClaimsDisplayed { get; set; }
        /// <summary>
        /// Postdated Dispense
        /// </summary>
        [DataMember]
        public bool PostDatedDispense { get; set; }
        /// <summary>
        /// Used to redispense a prescription service with a rejected/cancelled claim transaction with the old payor card number and claim
        /// </summary>
        [DataMember]
        public bool IsResendClaim { get; set; }
        /// <summary>
        /// When true, the claim uses the old payor card number, as with the reversal request.
        /// </summary>
        [DataMember]
        public bool UseOldRamqNumber { get; set; }
        /// <summary>
        /// When true, the pharmacist fee is counted inside the drug cost sent in the claim.
        /// </summary>
        [DataMember]
        public bool IncludePharmacistFeeInDrugCost { get; set; }
    }
}
