/*
 * Agenda print modes as short values, Calendar 0 and Detailed 1, each with a Display name read
 * from AgendaPrintModeEnumRes.
 */
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum AgendaPrintModeEnum : short
    {
        /// <summary>
        /// Calendrier
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.AgendaPrintModeEnumRes), Name = "Calendar")]
        Calendar,
        /// <summary>
        /// Détaillé
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.AgendaPrintModeEnumRes), Name = "Detailed")]
        Detailed,
    }
}
