/*
 * Tabs of a prescription view, each with a Display attribute whose Name key matches the member
 * name and is read from RxTabRes. Detail is pinned at 0 and the rest follow implicitly up to
 * EventsHistory at 15, so inserting a member shifts every later value and any stored or compared
 * number.
 */
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum RxTab
    {
        /// <summary>
        /// Detail is 0 and therefore the default, so an unset tab value selects it.
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "Detail")]
        Detail = 0,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "Other")]
        Other,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "Notes")]
        Notes,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "TransferIn")]
        TransferIn,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "Transfer")]
        Transfer,
        /// <summary>
        /// The six Dis tabs run contiguously from DisDetail 5 to DisHistoryDetail 10.
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "DisDetail")]
        DisDetail,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "DisOtherDetail")]
        DisOtherDetail,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "DisServicesDetail")]
        DisServicesDetail,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "DisInstructionsDetail")]
        DisInstructionsDetail,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "DisRefusalDetail")]
        DisRefusalDetail,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "DisHistoryDetail")]
        DisHistoryDetail,
        /// <summary>
        /// ExternalModules is 11, followed by ExternalCommunicationDetails 12, ScannedImages 13 and
        /// Link 14.
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "ExternalModules")]
        ExternalModules,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "ExternalCommunicationDetails")]
        ExternalCommunicationDetails,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "ScannedImages")]
        ScannedImages,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "Link")]
        Link,
        /// <summary>
        /// EventsHistory, at 15, is last; the trailing comma after it adds no member.
        /// </summary>
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.RxTabRes), Name = "EventsHistory")]
        EventsHistory,
    }
}
