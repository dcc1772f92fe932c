using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// The resource class shares this enum's name, so the namespace-qualified type is needed. None
    /// is 0, so an unset method reads as None.
    /// </summary>
    [EnumResource(typeof(Ressource.Patient.Enum.PatientIdentityVerificationMethod))]
    public enum PatientIdentityVerificationMethod
    {
        /// <summary>
        /// Aucune méthode
        /// </summary>
        None,
        /// <summary>
        /// Selfie
        /// </summary>
        Selfie,
        /// <summary>
        /// Rencontre virtuelle
        /// </summary>
        VirtualMeeting,
        /// <summary>
        /// Rencontre en personne
        /// </summary>
        InPerson,
        /// <summary>
        /// Autre
        /// </summary>
        Other
    }
}
