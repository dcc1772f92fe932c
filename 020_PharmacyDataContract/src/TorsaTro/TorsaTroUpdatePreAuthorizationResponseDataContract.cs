/*
 * Returns the patient's pre-authorized refills, with NextQuantity and NextDaysSupply as plain ints
 * that read 0 when not set.
 */
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroUpdatePreAuthorizationResponseDataContract : TorsaTroResponseBase
    {
        [DataMember] public PatientPreAuthorizedRefillsDataContract PatientPreAuthorizedRefills { get; set; }

        [DataMember] public int NextQuantity { get; set; }

        [DataMember] public int NextDaysSupply { get; set; }
    }
}
