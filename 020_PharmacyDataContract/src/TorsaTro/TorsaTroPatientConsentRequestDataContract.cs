/*
 * Request adding one PatientConsentDataContract to the base request fields.
 */
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;
namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroPatientConsentRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public PatientConsentDataContract Consent { get; set; }
    }
}
