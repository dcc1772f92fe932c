using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// The resource class shares this enum's name, hence the qualified type. Unverified is 0, so an
    /// unset status reads as unverified.
    /// </summary>
    [EnumResource(typeof(Ressource.Patient.Enum.PatientIdentityVerificationStatus))]
    public enum PatientIdentityVerificationStatus
    {
        /// <summary>
        /// Non vérifié
        /// </summary>
        Unverified,
        /// <summary>
        /// Vérifié
        /// </summary>
        Verified,
        /// <summary>
        /// Refusé
        /// </summary>
        Rejected
    }
}
