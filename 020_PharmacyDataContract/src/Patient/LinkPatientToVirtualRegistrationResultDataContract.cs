/*
 * Serializable result that pairs a patient-pharmacy link with a patient registration update
 * request. Both are plain settable members with no defaults, so either may be null.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.ExternalSystem;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class LinkPatientToVirtualRegistrationResultDataContract
    {
        [DataMember]
        public PatientPharmacyLinkDataContract PatientPharmacyLink { get; set; }

        [DataMember]
        public UpdatePatientRegistrationRequestDataContract UpdatePatientRegistrationRequest { get; set; }
    }
}
