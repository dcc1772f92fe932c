/*
 * Workflow message for work-order steps, carrying whether the selected work order is closed, a
 * work order prefilled with default values, the patient, and a pre-authorized refill used for
 * work-order creation.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class WorkOrderWorkflowMessage : WorkflowMessage
    {
        [DataMember]
        public bool IsSelectedWorkOrderClosed { get; set; }

        [DataMember]
        public WorkOrderDataContract WorkOrderWithDefaultValues { get; set; }

        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public PreAuthorizedRefillDataContract PreAuthorizedRefillForWorkOrderCreation { get; set; }
    }
}
