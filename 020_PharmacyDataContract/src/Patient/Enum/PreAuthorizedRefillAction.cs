/*
 * Lists the actions on a pre-authorized refill, with implicit int values 0 to 8. The first seven
 * carry Display attributes whose Name keys are read from the PreAuthorizedRefillActionRes resource
 * type.
 */
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Patient.Enum
{
    public enum PreAuthorizedRefillAction
    {
        [Display(ResourceType = typeof(Ressource.Patient.Enum.PreAuthorizedRefillActionRes), Name = "None")]
        None,

        [Display(ResourceType = typeof(Ressource.Patient.Enum.PreAuthorizedRefillActionRes), Name = "Renew")]
        Renew,

        [Display(ResourceType = typeof(Ressource.Patient.Enum.PreAuthorizedRefillActionRes), Name = "Create")]
        Create,

        [Display(ResourceType = typeof(Ressource.Patient.Enum.PreAuthorizedRefillActionRes), Name = "Decline")]
        Decline,

        [Display(ResourceType = typeof(Ressource.Patient.Enum.PreAuthorizedRefillActionRes), Name = "Pause")]
        Pause,

        [Display(ResourceType = typeof(Ressource.Patient.Enum.PreAuthorizedRefillActionRes), Name = "Stop")]
        Stop,

        [Display(ResourceType = typeof(Ressource.Patient.Enum.PreAuthorizedRefillActionRes), Name = "Draft")]
        Draft,

        /// <summary>
        /// Starts the refills that the refill scheduler found due.
        /// </summary>
        LaunchRefillScheduler,
        /// <summary>
        /// Delete is 8, after LaunchRefillScheduler at 7. Like it, Delete has no Display attribute,
        /// so a Display-based lookup finds no resource key for it.
        /// </summary>
        Delete
    }
}
