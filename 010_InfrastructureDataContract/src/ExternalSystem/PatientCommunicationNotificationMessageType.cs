/*
 * Top-level notification categories numbered 0 to 17, with None at 0 as the default. Each non-None
 * subtype in PatientCommunicationNotificationMessageSubType begins with one of these names.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    public enum PatientCommunicationNotificationMessageType
    {
        None = 0,
        AppointmentReminderForPharmacist = 1,
        AppointmentReminder = 2,
        PatientOnDemand = 3,
        RenewalReminder = 4,
        SystemFreeForm = 5,
        PharmacistFreeForm = 6,
        RxWorkflow = 7,
        TestMessage = 8,
        BirthdayGreeting = 9,
        AccountsReceivable = 10,
        MarketingAnnouncement = 11,
        RxDueForRefill = 12,
        RxReadyForPickup = 13,
        /// <summary>
        /// Unknown is 14, distinct from None at 0, so an unset value is None, not Unknown.
        /// </summary>
        Unknown = 14,
        WelcomeMessage = 15,
        PharmacyLinkRegistration = 16,
        RxUnfill = 17,
    }
}
