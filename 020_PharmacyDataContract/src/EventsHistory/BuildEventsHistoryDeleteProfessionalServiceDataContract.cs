/*
 * Input for the events history of a professional service deletion: the service, its cancel reason,
 * and the list items and health professionals related to it. Unlike the create and update
 * counterparts, it carries no insurance cards.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryDeleteProfessionalServiceDataContract
    {
        [DataMember]
        public ProfessionalServiceDataContract ProfessionalService { get; set; }

        [DataMember]
        public CancelReasonDataContract CancelReason { get; set; }

        [DataMember]
        public ListItemDataContract[] ListItems { get; set; }

        [DataMember]
        public HealthProfessionalDataContract[] HealthProfessionals { get; set; }
    }
}
