using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Each service is a single bit, so the services a pharmacy has are combined into one value.
    /// Some bits are not used, for example 1 &lt;&lt; 9 and 1 &lt;&lt; 10. A new
    /// service needs an unused bit.
    /// </summary>
    [Flags]
    [EnumResource(typeof(Resources.Enum.OnDemandService))]
    public enum OnDemandService
    {
        None = 0,
        TorsaTro = 1 << 0,
        InteractiveVoiceResponse = 1 << 1,
        ElectronicRefillAuthorizationRequest = 1 << 2,
        /// <summary>
        /// Shows the notification of a generic/DCI mismatch after an activation date change.
        /// </summary>
        DisplayActivationDateChangeMismatchGenericAndDciNotification = 1 << 3,
        AssystPdvClientAccount = 1 << 4,
        SMSAndEmailNotifications = 1 << 5,
        OnlinePayments = 1 << 6,
        SendToDispenser = 1 << 7,
        CondensedMedicationLabel = 1 << 8,
        CommerceService = 1 << 9,
        CommunicationTemplate = 1 << 10,
        OnlineCalendar = 1 << 11,
        VirtualVisit = 1 << 12,
        RxPhotos = 1 << 13,
        EmrDisClient = 1 << 14,
        /// <summary>
        /// Services the shell's menus check that no member stood for; they take the free bits.
        /// </summary>
        Messaging = 1 << 15,
        PacMed = 1 << 16,
        Fax = 1 << 17,
        AssystPdvInventory = 1 << 18,
        LiveChat = 1 << 19,
        RenewalRequest = 1 << 20,
        DorvafenUdam = 1 << 21,
        HealthRecordExportCorporative = 1 << 22,
        RxInfo = 1 << 23,
        DsqViewer = 1 << 24,
        CyvivexClientAccount = 1 << 25,
        PatientPortalPharmacyLink = 1 << 26,
        WorkOrderPharmacistAddition = 1 << 27,
        LinkedPharmacies = 1 << 28,
        PreAuthorizedRefills = 1 << 29,
        /// <summary>
        /// This is the highest bit that stays positive in the int underlying type.
        /// </summary>
        AutoRefills = 1 << 30,
        /// <summary>
        /// The sign bit: the last free one.
        /// </summary>
        ExtraPharmacyLinkUserAccounts = 1 << 31
    }
}
