/*
 * Input for the events history of a prescription refill: the refilled service and the original
 * service. It carries the same lookup arrays as the update contract: list items, professionals,
 * products, packs, administration routes, establishments, compounding types and details, recipes,
 * users and insurance cards. Compared with creation, it adds the administration route, compounding
 * and recipe arrays. It shares BuildEventsHistoryPrescriptionBaseDataContract with create and
 * update.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryRefillPrescriptionDataContract : BuildEventsHistoryPrescriptionBaseDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }
        [DataMember]
        public PrescriptionServiceDataContract OriginalService { get; set; }
        [DataMember]
        public ListItemDataContract[] ListItems { get; set; }
        [DataMember]
        public HealthProfessionalDataContract[] HealthProfessionals { get; set; }
        [DataMember]
        public ProductDataContract[] Products { get; set; }
        [DataMember]
        public PackDataContract[] Packs { get; set; }
        [DataMember]
        public AdministrationRouteDataContract[] AdministrationRoutes { get; set; }
        [DataMember]
        public EstablishmentDataContract[] Establishments { get; set; }
        [DataMember]
        public CompoundingTypeDataContract[] CompoundingTypes { get; set; }
        [DataMember]
        public CompoundingDetailDataContract[] CompoundingDetails { get; set; }
        [DataMember]
        public CompoundRecipeDataContract[] Recipes { get; set; }
        [DataMember]
        public ApplicationUserDataContract[] ApplicationUsers { get; set; }
        [DataMember]
        public CardDataContract[] InsuranceCards { get; set; }
    }
}
