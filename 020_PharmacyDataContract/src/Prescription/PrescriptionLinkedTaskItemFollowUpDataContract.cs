/*
 * A task-item follow-up linked to a prescription, extending the shared linked base with a task id,
 * description, follow-up type and alert flag. Clone builds a fresh instance and fills it through
 * CloneTo, which copies the base fields first and then this type's four properties.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionLinkedTaskItemFollowUpDataContract : PrescriptionLinkedBaseDataContract, ICloneable
    {
        public PrescriptionLinkedTaskItemFollowUpDataContract()
        {
            // Sets the link kind at construction, so a new instance, including the one Clone
            // creates, identifies as a task item.
            LinkType = PrescriptionLinkedType.TaskItem;
        }

        [DataMember]
        public Guid TaskItemUniqueId { get; set; }

        [DataMember]
        public string TaskItemDescription { get; set; }

        [DataMember]
        public FollowUpType FollowUpType { get; set; }

        [DataMember]
        public bool IsAlert { get; set; }

        public void CloneTo(PrescriptionLinkedTaskItemFollowUpDataContract prescriptionLinkedTaskItemFollowUp)
		{
            // Base fields are copied before the task-item properties, so the target receives both
            // the shared link data and this type's own data.
            base.CloneTo(prescriptionLinkedTaskItemFollowUp);
            prescriptionLinkedTaskItemFollowUp.TaskItemUniqueId = TaskItemUniqueId;
            prescriptionLinkedTaskItemFollowUp.TaskItemDescription = TaskItemDescription;
            prescriptionLinkedTaskItemFollowUp.FollowUpType = FollowUpType;
            prescriptionLinkedTaskItemFollowUp.IsAlert = IsAlert;
        }

        public object Clone()
        {
            PrescriptionLinkedTaskItemFollowUpDataContract result = new PrescriptionLinkedTaskItemFollowUpDataContract();
            CloneTo(result);
            return result;
        }
    }
}
