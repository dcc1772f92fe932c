using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// Source/Origine du renouvellement préautorisé
    /// </summary>
    [EnumResource(typeof(Ressource.Patient.Enum.PreAuthorizedRefillSource))]
    public enum PreAuthorizedRefillSource
    {
        /// <summary>
        /// Ajout par le pharmacien
        /// </summary>
        PharmacistAddition,

        /// <summary>
        /// Lien pharmacie - portail Patient
        /// </summary>
        PharmacyLinkPatientPortal
    }
}
