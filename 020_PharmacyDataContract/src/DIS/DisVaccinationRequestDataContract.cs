/*
 * Request for a DIS vaccination: the inherited patient members, the vaccination, codesets for
 * administration site, route and refusal reason, and a product. Vaccination is typed as the base
 * VaccinationDataContract, so any of its subtypes can be assigned.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisVaccinationRequestDataContract : DisPatientRequestDataContract
    {
        [DataMember]
        public VaccinationDataContract Vaccination { get; set; }

        [DataMember]
        public CodesetDataContract AdministrationSiteCodeset { get; set; }

        [DataMember]
        public CodesetDataContract AdministrationRouteCodeset { get; set; }

        [DataMember]
        public CodesetDataContract RefusalReasonCodeset { get; set; }

        [DataMember]
        public ProductDataContract Product { get; set; }
    }
}
