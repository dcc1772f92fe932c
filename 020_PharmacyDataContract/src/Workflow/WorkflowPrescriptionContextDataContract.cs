using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Claim;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Class used to pass information to a workflow to work on a prescription
    /// </summary>
    [DataContract]
    public class WorkflowPrescriptionContextDataContract : BaseRequest
    {
        /// <summary>
        /// Only members marked DataMember cross the wire; NextQtyIssued, NextDaysSupply and
        /// PrescriptionService below are not serialized and are empty after deserialization.
        /// </summary>
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }
        /// <summary>
        /// UniqueID of the prescription specific to be worked on
        /// </summary>
        [DataMember]
        public Guid PrescriptionSpecificId { get; set; }
        /// <summary>
        /// Database RXNumber of the prescription specific
        /// </summary>
        [DataMember]
        public long PrescriptionRxNumber { get; set; }
        /// <summary>
        /// Database TxNumber of the prescription service
        /// </summary>
        [DataMember]
        public long PrescriptionTxNumber { get; set; }
        /// <summary>
        /// UniqueID that identifies which prescription service to be worked on within the prescription specific
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceSpecificId { get; set; }
        /// <summary>
        /// Date in which this delivery was filled
        /// </summary>        
        [DataMember]
        public Nullable<DateTime> ServiceDate { get; set; }
        /// <summary>
        /// Value dispense to the patient (tablets, ml, etc...) In addition, each different quantity issued for a Rx, will result in a new dispense
        /// </summary>        
        [DataMember]
        public Nullable<decimal> QtyIssued { get; set; }
        /// <summary>
        /// Value of the supply medication will last to the patient given something like inhaler
        /// </summary>        
        [DataMember]
        public Nullable<short> DaysSupply { get; set; }
        /// <summary>
        /// Boolean used in the refill process to check if modifications has been selected so that its modification list can be used
        /// </summary>
        [DataMember]
        public bool IsRefillWithMoreModifications { get; set; }

        /// <summary>
        /// Set when a transfer must be handled before the prescription is worked on.
        /// </summary>
        [DataMember]
        public bool IsTransferRequired { get; set; }

        [DataMember]
        public Nullable<Guid> TransferUniqueId { get; set; }

        /// <summary>
        /// Value of the type of processing for the ReleaseStatus (Pending, Halted, hold or finished)
        /// </summary>        
        [DataMember]
        public Nullable<ReleaseStatus> ReleaseStatus { get; set; }
        /// <summary>
        /// Selected profile of the patient for which this prescription follows (for creation case)
        /// </summary>        
        [DataMember]
        public PatientDataContract PatientDataContract { get; set; }
        /// <summary>
        /// Boolean used to tell if this Rx is selected from the RX profile...
        /// </summary>        
        [DataMember]
        public bool IsSelected { get; set; }
        [DataMember]
        public RxLegalStatus LegalStatus { get; set; }
        [DataMember]
        public bool SendNotification { get; set; }
        /// <summary>
        /// Null unless a caller or a refill modification supplies it.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> WorkDate { get; set; }
        [DataMember]
        public Nullable<Guid> PreAuthorizedRefillUniqueId { get; set; }
        /// <summary>
        /// NextQtyIssued and NextDaysSupply have no DataMember, so their values stay within the
        /// process that sets them.
        /// </summary>
        public decimal? NextQtyIssued { get; set; }
        public short? NextDaysSupply { get; set; }

        /// <summary>
        /// Not serialized; only the constructor taking a service fills it.
        /// </summary>
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        /// <summary>
        /// Parameterless constructor kept for serialization and object initializers.
        /// </summary>
        public WorkflowPrescriptionContextDataContract() { }

        /// <summary>
        /// Copies the identifiers from a prescription service and keeps a reference to it. A null
        /// argument or null specifics throw, and the long casts fail on null numbers.
        /// </summary>
        public WorkflowPrescriptionContextDataContract(PrescriptionServiceDataContract prescriptionService)
        {
            PrescriptionIdentifier = prescriptionService.PrescriptionSpecific.PrescriptionIdentifier;
            PrescriptionSpecificId = prescriptionService.PrescriptionSpecific.UniqueId;
            PrescriptionRxNumber = (long)prescriptionService.PrescriptionSpecific.RxNumber;
            PrescriptionTxNumber = (long)prescriptionService.PrescriptionServiceSpecific.TxNumber;
            PrescriptionServiceSpecificId = prescriptionService.PrescriptionServiceSpecific.UniqueId;
            LegalStatus = prescriptionService.PrescriptionSpecific.RxLegalStatus;
            // Unlike ToWorkflowPrescriptionContext, this also copies the transfer establishment
            // id.
            TransferUniqueId = prescriptionService.PrescriptionSpecific.TransferredToEstablishmentUniqueId;
            PrescriptionService = prescriptionService;
        }

    }
}
