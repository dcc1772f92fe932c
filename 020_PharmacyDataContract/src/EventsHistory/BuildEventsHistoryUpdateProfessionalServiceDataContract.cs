/*
 * Input for the events history of a professional service update: Before and After service
 * snapshots, with the health professionals and insurance cards related to them. This is the same
 * lookup pair as the create counterpart.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryUpdateProfessionalServiceDataContract
    {
        [DataMember]
        public ProfessionalServiceDataContract Before { get; set; }

        [DataMember]
        public ProfessionalServiceDataContract After { get; set; }

        [DataMember]
        public HealthProfessionalDataContract[] HealthProfessionals { get; set; }

        [DataMember]
        public CardDataContract[] InsuranceCards { get; set; }
    }
}
