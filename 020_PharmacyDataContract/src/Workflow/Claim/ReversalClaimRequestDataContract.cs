using System.Runtime.Serialization;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;


namespace Pharmacy.DataContract.Workflow.Claim
{
    /// <summary>
    /// Options for reversing a claim. The initial prescription service is kept alongside the
    /// current one.
    /// </summary>
    [DataContract]
    public class ReversalClaimRequestDataContract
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
        /// Initial PrescriptionService
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract InitialPrescriptionService { get; set; }

        /// <summary>
        /// Used to determine if we need to delete the Prescription
        /// </summary>
        [DataMember]
        public bool IsDeletePrescriptionService { get; set; }

        /// <summary>
        /// Continu with Reversal claim
        /// </summary>
        [DataMember]
        public BaseClaimTransactionDataContract ForcedReversalClaimTransaction { get; set; }

        /// <summary>
        /// Boolean value that determines if we prompt the message box "Continue with Reversal Claim"
        /// </summary>
        [DataMember]
        public bool PromptContinueWithReversalClaim { get; set; }
       
        /// <summary>
        /// Used to return a specific Workflow Repository (ex. Use for Refusal Reversal)
        /// </summary>
        [DataMember]
        public string WorkflowDefinitionRequestName { get; set; }

        /// <summary>
        /// Used to Reversal a claim to an old payorcard number 
        /// </summary>
        [DataMember]
        public bool UseOldRamqNumber { get; set; }
    }
}
