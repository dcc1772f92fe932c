/*
 * Collects the reference data for a prescription in one serializable bundle: health professionals
 * with their establishments and restrictions, product contexts, administration routes, cards and
 * suppliers. Each member is a plain array that may be null, and nothing here keeps the arrays in
 * step with one another.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CdmPrescriptionDataContextDataContract
    {
        [DataMember]
        public HealthProfessionalDataContract[] HealthProfessionals { get; set; }

        [DataMember]
        public HealthProfessionalEstablishmentDataContract[] HealthProfessionalEstablishments { get; set; }

        [DataMember]
        public HealthProfessionalRestrictionDataContract[] HealthProfessionalRestrictions { get; set; }

        [DataMember]
        public CdmPrescriptionProductDataContextDataContract[] Products { get; set; }
        
        [DataMember]
        public ListItemDataContract[] AdministrationRoutes { get; set; }

        [DataMember]
        public ListItemDataContract[] OriginalAdministrationRoutes { get; set; }

        [DataMember]
        public CdmPrescriptionCardDataContextDataContract[] Cards { get; set; }

        [DataMember]
        public SupplierDataContract[] PrescriptionsSuppliers { get; set; }
    }
}
