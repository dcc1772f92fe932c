using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// DayBased is 0, so an unset recurrence reads as DayBased. Each Display Name must exist as a
    /// key in PreAuthorizedRefillRecurrenceTypeRes.
    /// </summary>
    public enum PreAuthorizedRefillRecurrenceType
    {
        /// <summary>
        /// Le renouvellement est basé sur un nombre de jours depuis le dernier renouvellement
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Patient.Enum.PreAuthorizedRefillRecurrenceTypeRes), Name = "DayBased")]
        DayBased,
        /// <summary>
        /// Le renouvellement est basé sur des mois, la moindre date va déterminer le jour de réaprovisionnement
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Patient.Enum.PreAuthorizedRefillRecurrenceTypeRes), Name = "MonthBased")]
        MonthBased,
        /// <summary>
        /// Le renouvellement est basé sur la date du dernier renouvellement synchronisé obtenu du DIS. Il ne nécessite pas de date de début.
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Patient.Enum.PreAuthorizedRefillRecurrenceTypeRes), Name = "SyncOnly")]
        SyncOnly
    }
}
