/*
 * A vaccination record that reports DIS as its system and adds site, route and refusal reason
 * codes. Clone() creates a new instance and fills it through the typed overload, which copies the
 * base members first and then the three codes. The overload taking the base vaccination type
 * delegates to DisSyncUtil.SyncVaccination instead.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisVaccinationDataContract : VaccinationDataContract
    {
        public override InformationSystem System => InformationSystem.DIS;

        [DataMember]
        public string AdministrationSiteCode { get; set; }

        [DataMember]
        public string AdministrationRouteCode { get; set; }

        [DataMember]
        public string RefusalReasonCode { get; set; }

        public override object Clone()
        {
            var vaccination = new DisVaccinationDataContract();
            // Binds to the DisVaccinationDataContract overload: C# excludes override methods from
            // the candidate set, and that overload is also the more specific match.
            Clone(vaccination);
            return vaccination;
        }

        public virtual void Clone(DisVaccinationDataContract vaccinationData)
        {
            // base. calls the base class's own copy non-virtually, so this path does not route
            // through the DisSyncUtil override below.
            base.Clone(vaccinationData);
            vaccinationData.AdministrationSiteCode = AdministrationSiteCode;
            vaccinationData.AdministrationRouteCode = AdministrationRouteCode;
            vaccinationData.RefusalReasonCode = RefusalReasonCode;
        }

        public override void Clone(VaccinationDataContract vaccination)
        {
            DisSyncUtil.SyncVaccination(vaccination, this);
        }
    }
}
