/*
 * Response base fields plus the patient's pre-authorized refills, the same type that the update
 * response returns.
 */
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroGetPreAuthorizationResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public PatientPreAuthorizedRefillsDataContract PatientPreAuthorizedRefills { get; set; }
    }
}
