/*
 * Input for the events history of a prescription deletion: the deleted service and the original
 * prescription, arrays of related records, and the cancel reason, dispense deletion type and
 * workflow type. Unlike the create, refill and update contracts, it does not derive from
 * BuildEventsHistoryPrescriptionBaseDataContract.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryDeletePrescriptionDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionServiceDeleted { get; set; }

        /// <summary>
        /// Separate from PrescriptionServiceDeleted. Because no DataMember here sets IsRequired,
        /// deserialized input may leave either of them null.
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract OriginalPrescription { get; set; }

        [DataMember]
        public HealthProfessionalDataContract[] HealthProfessionals { get; set; }

        [DataMember]
        public ProductDataContract[] Products { get; set; }

        [DataMember]
        public PackDataContract[] Packs { get; set; }

        [DataMember]
        public EstablishmentDataContract[] Establishments { get; set; }

        [DataMember]
        public ListItemDataContract[] ListItems { get; set; }

        [DataMember]
        public CancelReasonDataContract CancelReason { get; set; }

        [DataMember]
        public DispenseDeletionType DispenseDeletionType { get; set; }

        [DataMember]
        public WorkflowType WorkflowType { get; set; }

        [DataMember]
        public ApplicationUserDataContract[] ApplicationUsers { get; set; }
    }
}
