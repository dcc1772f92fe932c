/*
 * Describes a patient notification sent through the workflow layer, keyed by the patient's Guid,
 * with its notification context and a flag asking for the Rx profile to be refreshed. Optional
 * payloads travel with it: secondary Dis patient info, a workflow used to force a patient consult,
 * the user tied to that workflow, and an update data type.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;
using System;

namespace Pharmacy.DataContract.Workflow
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PatientNotificationDataContract
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public Guid PatientUniqueId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public PatientNotificationContext NotificationContext { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public bool RefreshRxProfile { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public DisPatientSecondaryInfoDataContract DisPatientSecondaryInfo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public WorkflowDataContract ForceConsultPatientWorkflow { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public Guid ForceConsultPatientWorkflowUserId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool RecordType { get; set; }

        /// <summary>
        /// Nullable, so a notification can carry no update type at all; a plain enum would instead
        /// fall back to its zero value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public DisProfileDataType? UpdateDataType { get; set; }

    }
}
