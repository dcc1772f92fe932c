/*
 * Input for the events history of a prescription update: Before and After service snapshots, built
 * on the shared prescription base class. It carries the same lookup arrays as the refill contract.
 * A non-serialized FilteredProperties array can additionally hold reflection PropertyInfo entries
 * for in-process use.
 */
using System.Reflection;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryUpdatePrescriptionDataContract : BuildEventsHistoryPrescriptionBaseDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract Before { get; set; }
        [DataMember]
        public PrescriptionServiceDataContract After { get; set; }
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
        /// <summary>
        /// IgnoreDataMember keeps this out of serialization. It has no initializer, so after
        /// deserialization it is null and must be set again in-process before use.
        /// </summary>
        [IgnoreDataMember]
        public PropertyInfo[] FilteredProperties { get; set; }
    }
}
