using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Statut de l'ordonnance
    /// </summary>
    [EnumResource(typeof(Ressource.Prescription.Enum.RxStatus))]
    public enum RxStatus : short
    {
        /// <summary>
        /// Aucun
        /// </summary>
        None,
        /// <summary>
        /// Arrêté
        /// </summary>
        Stopped,
        /// <summary>
        /// Transférée
        /// </summary>
        Transferred,
        Discontinued = 3
    }
}
