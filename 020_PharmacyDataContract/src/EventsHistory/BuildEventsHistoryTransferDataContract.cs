/*
 * Input for the events history of a prescription transfer: the transfer, the patient and
 * prescription ids, the workflow type and an extract flag. The ids are non-nullable Guids, so
 * unset ones arrive as Guid.Empty.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryTransferDataContract
    {
        [DataMember]
        public TransferDataContract Transfer { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }

        [DataMember]
        public WorkflowType WorkflowType { get; set; }

        [DataMember]
        public bool IsExtract { get; set; }
    }
}
