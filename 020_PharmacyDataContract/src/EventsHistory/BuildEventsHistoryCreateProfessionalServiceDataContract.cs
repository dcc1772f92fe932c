/*
 * Input for the events history of a professional service creation: the service, plus the health
 * professionals and insurance cards related to it. Unlike the prescription contracts, it has no
 * base class.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryCreateProfessionalServiceDataContract
    {
        [DataMember]
        public ProfessionalServiceDataContract ProfessionalService { get; set; }

        [DataMember]
        public HealthProfessionalDataContract[] HealthProfessionals { get; set; }

        [DataMember]
        public CardDataContract[] InsuranceCards { get; set; }
    }
}
