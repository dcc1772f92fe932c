/*
 * Input for building the events history of a prescription creation: the created service and the
 * original service, alongside arrays of related health professionals, products, packs,
 * establishments, list items, application users and insurance cards. It shares
 * BuildEventsHistoryPrescriptionBaseDataContract with the refill and update contracts.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryCreatePrescriptionDataContract : BuildEventsHistoryPrescriptionBaseDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }
        /// <summary>
        /// Sent beside PrescriptionService, so both service instances reach the history builder in
        /// one payload.
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract OriginalService { get; set; }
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
        public ApplicationUserDataContract[] ApplicationUsers { get; set; }
        [DataMember]
        public CardDataContract[] InsuranceCards { get; set; }
    }
}
