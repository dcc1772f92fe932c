/*
 * Kinds of task item, linked to a resource type; some values are set explicitly, leaving 6 and 9
 * unused, so existing numbers must stay stable.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.TaskItem;

namespace Pharmacy.DataContract.TaskItem
{
    [EnumResource(typeof(global::Pharmacy.DataContract.Ressource.TaskItem.TaskItemType))]
    public enum TaskItemType
    {
        Unknown,
        FollowUp,
        NewGuestAppointmentPatient,
        UpdatePatient,
        RefillRx,
        NewRx,
        /// <summary>
        /// Explicit 7 skips 6; TransferRx, which follows, becomes 8.
        /// </summary>
        OnlineAppointment = 7,
        TransferRx,
        /// <summary>
        /// Explicit 10 skips 9; the following members run 11 through 17.
        /// </summary>
        NewPatient = 10,
        RenewRx,
        ManualRefill,
        ManualRenewal,
        PrescriptionRenewal,
        FaxInboxNew,
        FaxInboxTransfer,
        PatientDataDifferences,
        /// <summary>
        /// 20: 18 and 19 are the outside-refill data-entry values (as in the infrastructure TaskItemType).
        /// </summary>
        PharmacyLinkPatientProfileConsent = 20,
        RxDataEntryFromOutsideRefill = 18,
        ServiceRxDataEntryFromOutsideRefill = 19,

    }
}
