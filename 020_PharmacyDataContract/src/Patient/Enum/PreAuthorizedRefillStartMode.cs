using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// Mode de démarrage du renouvellement préautorisé
    /// </summary>
    [EnumResource(typeof(Ressource.Patient.Enum.PreAuthorizedRefillStartMode))]
    public enum PreAuthorizedRefillStartMode : short
    {
        /// <summary>
        /// À la prochaine date prévisionnelle
        /// </summary>
        NextRefill,

        /// <summary>
        /// Maintenant
        /// </summary>
        Now,
        None = 2,

        /// <summary>
        /// Starts from scratch, with a quantity entered by the user
        /// </summary>
        FromScratch = 3,

        /// <summary>
        /// At the synchronization date
        /// </summary>
        AtSyncDate = 4
    }
}
