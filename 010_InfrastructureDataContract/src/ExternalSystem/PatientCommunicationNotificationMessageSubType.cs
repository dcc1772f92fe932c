/*
 * Fine-grained notification kinds. Each name other than None is a
 * PatientCommunicationNotificationMessageType member name, then an underscore, then the specific
 * event, such as RxDueForRefill_RefillsRemaining under RxDueForRefill. The numbers are not grouped
 * by category: AppointmentReminder entries appear at 1–19, 29–42, 66–72, 74–76 and 82. To find a
 * category's entries, search by prefix rather than by range. Every value from 0 to 85 is used
 * exactly once, so a new member needs 86 or higher to avoid aliasing an existing one.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    public enum PatientCommunicationNotificationMessageSubType
    {
        /// <summary>
        /// None is 0, the default for an unset subtype.
        /// </summary>
        None = 0,
        AppointmentReminder_ImmunizationCovidReminder = 1,
        AppointmentReminder_ImmunizationCovidCancelled = 2,
        AppointmentReminder_ImmunizationCovidChanged = 3,
        AppointmentReminder_ImmunizationCovidCreated = 4,
        AppointmentReminder_ImmunizationInfluenzaQuestionnaire = 5,
        AppointmentReminder_ImmunizationInfluenzaReminder = 6,
        AppointmentReminder_ImmunizationInfluenzaCancelled = 7,
        AppointmentReminder_ImmunizationInfluenzaChanged = 8,
        AppointmentReminder_ImmunizationInfluenzaCreated = 9,
        AppointmentReminder_CovidTestReminder = 10,
        AppointmentReminder_CovidTestCancelled = 11,
        AppointmentReminder_CovidTestChanged = 12,
        AppointmentReminder_CovidTestCreated = 13,
        AppointmentReminder_ImmunizationQuestionnaire = 14,
        AppointmentReminder_ImmunizationReminder = 15,
        AppointmentReminder_ImmunizationCovidQuestionnaire = 16,
        AppointmentReminder_ImmunizationCancelled = 17,
        AppointmentReminder_PhoneWelcomeConsultationCreated = 18,
        AppointmentReminder_PhoneWelcomeConsultationCancelled = 19,
        /// <summary>
        /// AccountsReceivable entries run 20–28, but PaymentDeclinedPrePay sits at 73 and
        /// OnlineOrderReadyToPayExceededMaximum at 83.
        /// </summary>
        AccountsReceivable_PaymentVoidedPrePay = 20,
        AccountsReceivable_PaymentRefundedPrePay = 21,
        AccountsReceivable_PaymentChargedPrePay = 22,
        AccountsReceivable_PaymentDeclinedPostPay = 23,
        AccountsReceivable_PaymentVoidedPostPay = 24,
        AccountsReceivable_PaymentRefundedPostPay = 25,
        AccountsReceivable_PaymentChargedPostPay = 26,
        AccountsReceivable_OnlineOrderReadyToPay = 27,
        AccountsReceivable_NewStatement = 28,
        /// <summary>
        /// GeneralReminder resumes the AppointmentReminder entries after the AccountsReceivable
        /// block, continuing through 42.
        /// </summary>
        AppointmentReminder_GeneralReminder = 29,
        AppointmentReminder_VirtualIdentityVerificationReminder = 30,
        AppointmentReminder_VirtualIdentityVerificationCancelled = 31,
        AppointmentReminder_VirtualIdentityVerificationChanged = 32,
        AppointmentReminder_VirtualIdentityVerificationCreated = 33,
        AppointmentReminder_VirtualWelcomeConsultationReminder = 34,
        AppointmentReminder_VirtualWelcomeConsultationCancelled = 35,
        AppointmentReminder_VirtualWelcomeConsultationChanged = 36,
        AppointmentReminder_VirtualWelcomeConsultationCreated = 37,
        AppointmentReminder_PhoneWelcomeConsultationReminder = 38,
        AppointmentReminder_PhoneWelcomeConsultationChanged = 39,
        AppointmentReminder_ImmunizationChanged = 40,
        AppointmentReminder_ImmunizationCreated = 41,
        AppointmentReminder_PhoneMeetingReminder = 42,

        /// <summary>
        /// Pharmacist-facing in-person entries are 43–45. Further AppointmentReminderForPharmacist
        /// entries sit at 62–65 and 77–81.
        /// </summary>
        AppointmentReminderForPharmacist_InPersonMeetingCancelled = 43,
        AppointmentReminderForPharmacist_InPersonMeetingChanged = 44,
        AppointmentReminderForPharmacist_InPersonMeetingCreated = 45,

        /// <summary>
        /// PharmacyLinkRegistration entries occupy 46 to 49.
        /// </summary>
        PharmacyLinkRegistration_NewPatientRegistrationCompleted = 46,
        PharmacyLinkRegistration_NewPatientRegistrationVerification = 47,
        PharmacyLinkRegistration_SelfRegistrationVerification = 48,
        PharmacyLinkRegistration_LeafletCodeRegistration = 49,

        RxWorkflow_PharmacyLinkOrderSubmittedToPharmacy = 50,
        RxWorkflow_FutureReadyForPickupInTheParkingLot = 51,
        RxWorkflow_FutureReadyForPickupAt = 52,

        PatientOnDemand_CallPharmacy = 53,

        /// <summary>
        /// Refill reminders come in pairs split by whether refills remain; 56 and 57 repeat that
        /// split for auto-refill reminders.
        /// </summary>
        RxDueForRefill_NoRefillsRemaining = 54,
        RxDueForRefill_RefillsRemaining = 55,
        RxDueForRefill_AutoRefillReminder_RefillsRemaining = 56,
        RxDueForRefill_AutoRefillReminder_NoRefillsRemaining = 57,

        /// <summary>
        /// RxReadyForPickup entries occupy 58 to 61.
        /// </summary>
        RxReadyForPickup_Delivered_MailOrderCourier = 58,
        RxReadyForPickup_Shipped_MailOrderCourier = 59,
        RxReadyForPickup_ReadyForDelivery = 60,
        RxReadyForPickup_ReadyForPickupInTheParkingLot = 61,

        AppointmentReminderForPharmacist_InPersonMeetingReminder = 62,


        AppointmentReminderForPharmacist_PhoneMeetingCreated = 63,
        AppointmentReminderForPharmacist_PhoneMeetingChanged = 64,
        AppointmentReminderForPharmacist_PhoneMeetingCancelled = 65,


        /// <summary>
        /// Patient phone and in-person meeting entries run 66–72. Virtual meeting entries follow at
        /// 74–76, but VirtualMeetingCancelled is apart at 82.
        /// </summary>
        AppointmentReminder_PhoneMeetingCancelled = 66,
        AppointmentReminder_PhoneMeetingChanged = 67,
        AppointmentReminder_PhoneMeetingCreated = 68,
        AppointmentReminder_InPersonMeetingReminder = 69,
        AppointmentReminder_InPersonMeetingCancelled = 70,
        AppointmentReminder_InPersonMeetingChanged = 71,
        AppointmentReminder_InPersonMeetingCreated = 72,

        /// <summary>
        /// The prepay declined payment is 73, while its postpay counterpart is 23.
        /// </summary>
        AccountsReceivable_PaymentDeclinedPrePay = 73,

        AppointmentReminder_VirtualMeetingReminder = 74,
        AppointmentReminder_VirtualMeetingChanged = 75,
        AppointmentReminder_VirtualMeetingCreated = 76,

        AppointmentReminderForPharmacist_VirtualMeetingReminder = 77,
        AppointmentReminderForPharmacist_VirtualMeetingCancelled = 78,
        AppointmentReminderForPharmacist_VirtualMeetingChanged = 79,
        AppointmentReminderForPharmacist_VirtualMeetingCreated = 80,

        AppointmentReminderForPharmacist_PhoneMeetingReminder = 81,

        AppointmentReminder_VirtualMeetingCancelled = 82,

        AccountsReceivable_OnlineOrderReadyToPayExceededMaximum = 83,

        /// <summary>
        /// RxUnfill holds the two highest values, 84 and 85.
        /// </summary>
        RxUnfill_NewRxAdded = 84,
        RxUnfill_RxTransferCompleted = 85,
    }
}
