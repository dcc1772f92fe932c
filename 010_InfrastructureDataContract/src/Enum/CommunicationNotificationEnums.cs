using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
#pragma warning disable CS8981

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Stored as short with explicit codes 0 to 4, where None is 0.
    /// </summary>
    public enum CommunicationNotificationMessageAction : short
    {
        None = 0,
        AppointmentAdd = 1,
        AppointmentUpdate = 2,
        AppointmentDelete = 3,
        AppointmentReminder = 4
    }

    /// <summary>
    /// Codes 0 to 2 have the same names and numbers as CommunicationNotificationSource; All = 3 has
    /// no counterpart there.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CommunicationNotificationMessageMode))]
    public enum CommunicationNotificationMessageMode : short
    {
        Automatic = 0,
        Manual = 1,
        Notification = 2,
        All = 3
    }

    /// <summary>
    /// Types des notifications aux patients.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CommunicationNotificationMessageType))]
    public enum CommunicationNotificationMessageType : short
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// La commande du patient est prête à être récupérée.
        /// </summary>
        [CommunicationNotificationVisibleToGroup]
        [AvoidSendingMultipleNotificationTheSameDay]
        ReadyToPickup,

        /// <summary>
        /// Demande au client de prendre contact avec la pharmacie
        /// </summary>
        CallPharmacy,

        /// <summary>
        /// La commande du patient est prête est peut être reçue
        /// </summary>
        [CommunicationNotificationVisibleToGroup]
        [AvoidSendingMultipleNotificationTheSameDay]
        ReadyAndIsBeingDelivered,

        /// <summary>
        /// La commande du patient est prête est peut être reçue
        /// </summary>
        [CommunicationNotificationVisibleToGroup]
        [AvoidSendingMultipleNotificationTheSameDay]
        ReadyInParkingLot,

        /// <summary>
        /// Virtual visit rendez-vous
        /// </summary>
        VirtualVisitAppointment,

        /// <summary>
        /// Personnal free form note
        /// </summary>
        PharmacistFreeForm,

        /// <summary>
        /// Cancel virtual visit rendez-vous
        /// </summary>
        CancelVirtualVisitAppointment,

        /// <summary>
        /// Reschedule virtual visit rendez-vous
        /// </summary>
        RescheduleVirtualVisitAppointment,

        /// <summary>
        /// Phone rendez-vous
        /// </summary>
        PhoneAppointment,

        /// <summary>
        /// Cancel phone rendez-vous
        /// </summary>
        CancelPhoneAppointment,

        /// <summary>
        /// Reschedule phone rendez-vous
        /// </summary>
        ReschedulePhoneAppointment,

        /// <summary>
        /// In person rendez-vous
        /// </summary>
        InPersonAppointment,

        /// <summary>
        /// Cancel in person rendez-vous
        /// </summary>
        CancelInPersonAppointment,

        /// <summary>
        /// Reschedule in person rendez-vous
        /// </summary>
        RescheduleInPersonAppointment,

        /// <summary>
        /// Rappel in person rendez-vous
        /// </summary>
        ReminderInPersonAppointment,

        /// <summary>
        /// Rappel phone rendez-vous
        /// </summary>
        ReminderPhoneAppointment,

        /// <summary>
        /// Rappel virtual visit rendez-vous
        /// </summary>
        ReminderVirtualVisitAppointment,

        /// <summary>
        /// Vaccination rendez-vous
        /// </summary>
        VaccinationAppointment,

        /// <summary>
        /// Reschedule Vaccination rendez-vous
        /// </summary>
        RescheduleVaccinationAppointment,

        /// <summary>
        /// Rappel Vaccination rendez-vous
        /// </summary>
        ReminderVaccinationAppointment,

        /// <summary>
        /// Cancel Vaccination rendez-vous
        /// </summary>
        CancelVaccinationAppointment,

        /// <summary>
        /// COVID-19 rendez-vous
        /// </summary>
        Covid19Appointment,

        /// <summary>
        /// Reschedule COVID-19 rendez-vous
        /// </summary>
        RescheduleCovid19Appointment,

        /// <summary>
        /// Rappel COVID-19 rendez-vous
        /// </summary>
        ReminderCovid19Appointment,

        /// <summary>
        /// Cancel COVID-19 rendez-vous
        /// </summary>
        CancelCovid19Appointment,

        /// <summary>
        /// Pharmacy link self registration verification
        /// </summary>
        PharmacyLinkSelfRegistrationVerification,

        /// <summary>
        /// AR Pre Pay customer Ready to Pay
        /// </summary>
        AROnlineOrderReadyToPay,

        /// <summary>
        /// AR Declined Pre Pay customer
        /// </summary>
        ARPaymentDeclinedPrePay,

        /// <summary>
        /// Order will not be send to DIS, customer is getting an email instead of a SMS
        /// </summary>
        AROnlineOrderReadyToPayExceededMaximum,

        /// <summary>
        /// AR Refund Pre Pay customer
        /// </summary>
        ARPaymentRefundedPrePay,

        /// <summary>
        /// Pre-registration to order medication is completed
        /// </summary>
        NewPatientRegistrationCompleted,

        /// <summary>
        /// Identity verification rendez-vous
        /// </summary>
        IdentityVerificationAppointment,

        /// <summary>
        /// Reschedule identity verification rendez-vous
        /// </summary>
        RescheduleIdentityVerificationAppointment,

        /// <summary>
        /// Cancel identity verification rendez-vous
        /// </summary>
        CancelIdentityVerificationAppointment,

        /// <summary>
        /// Rappel identity verification rendez-vous
        /// </summary>
        ReminderIdentityVerificationAppointment,

        /// <summary>
        /// La commande du patient est prête à être expédiée.
        /// </summary>
        ReadyToPickupShipped,

        /// <summary>
        /// La commande du patient est prête à être livrée.
        /// </summary>
        ReadyToPickupDelivered,

        /// <summary>
        /// Void the order
        /// </summary>
        ARPaymentVoidedPrePay,

        /// <summary>
        /// Charged the order
        /// </summary>
        ARPaymentChargedPrePay,

        /// <summary>
        /// Ramq DUR Alert with insufficient refills.
        /// </summary>
        [AvoidSendingMultipleNotificationTheSameDay]
        ReminderRefillDueWithRefills,

        /// <summary>
        /// Ramq DUR Alert with no refill left.
        /// </summary>
        [AvoidSendingMultipleNotificationTheSameDay]
        ReminderRefillDueNoRefillsLeft,

        /// <summary>
        /// Influenza rendez-vous
        /// </summary>
        InfluenzaAppointment,

        /// <summary>
        /// Reschedule Influenza rendez-vous
        /// </summary>
        RescheduleInfluenzaAppointment,

        /// <summary>
        /// Rappel Influenza rendez-vous
        /// </summary>
        ReminderInfluenzaAppointment,

        /// <summary>
        /// Cancel Influenza rendez-vous
        /// </summary>
        CancelInfluenzaAppointment,

        /// <summary>
        /// A new Rx has been added
        /// </summary>
        [AvoidSendingMultipleNotificationTheSameDay]
        NewRxAdded,

        /// <summary>
        /// An RX Transfer has been completed
        /// </summary>
        [AvoidSendingMultipleNotificationTheSameDay]
        RxTransferCompleted,

        /// <summary>
        /// An preregistration has not been completed and is not pending registration
        /// </summary>
        [AvoidSendingMultipleNotificationTheSameDay]
        DeferredCodeRegistration,

        /// <summary>
        /// Verification phone number.
        /// </summary>
        NewPatientRegistrationVerification,

        /// <summary>
        /// Order submit with pharmacy link.
        /// </summary>
        OrderSubmittedToPharmacy,

        /// <summary>
        /// Pharmacy-Link email sent to patient to create an account.
        /// </summary>
        PharmacyLinkPairingCodeRegistration,

        /// <summary>
        /// Reminder Auto refill reminder
        /// </summary>
        [AvoidSendingMultipleNotificationTheSameDay]
        AutoRefillReminder,

        /// <summary>
        /// Reminder Refill due with no refills left
        /// </summary>
        [AvoidSendingMultipleNotificationTheSameDay]
        AutoRefillReminderNoRefillsLeft,

        // Gateway (SMS modem, portal, network) notifications, in their display order
        WaitingMessage,
        WrongSMSCAccessInformationMessage,
        WrongSMSCTypeMessage,
        SmscaccessInformationModificationFailedMessage,
        SmscconnectionErrorMessage,
        GatewayNoResponseMessage,
        NetworkUnreachableMessage,
        NumberMaxConnectAttemptsMessage,
        NetworkNoRouteMessage,
        HostUnreachableMessage,
        SMSCDownMessage,
        NetworkDownMessage,
        ConnectionRefusedMessage,
        PortalNotActivatedMessage,
        MissingRecipientUserMessage,
        PortalDisabledMessage,
        InvalidMessageCachedMessage,
        PortalProxyAuthenticationFailedMessage,
        MessageCouldNotBeSentMessage,
        LowSignalMessage,
        WarningActiveSimMessage,
        ModemSuccessfullyChangedMessage,
        DormantSimMessage,
        ErrorTransceiverNotFoundMessage,
        ErrorNoModemDetectedMessage,
        ErrorModemIsNotActiveMessage,
        ErrorModemIsAlreadyInUseMessage,
        ErrorModemHasBeenChangedOrRemovedMessage,
        AtCommandForRemovingRespondsErrorMessage,
        MessageCouldNotBeValidatedMessage,
        UnknownMessageException,
        NumberOfMessagesExceededMessage,
        ErrorForRemovingPduMessageInTheSimMessage,
        TransceiverDisabledMessage,
        TransceiverDownMessage,
        InternetConnectionErrorMessage,
        NoSavedProfileMessage,
        ErrorNoActiveProfileMessage,
        CustomException,
        MissingTransceiverToEstablishConnectionMessage,
        ErrorAtCommandCheckNotWorkingMessage,
        ErrorNoAvailableRicipientMessage,
        MessageEncodedInvalidMessage,
        ErrorNoSimOrSmscAddressMessage,
        ModemNotRespondingMessage,
        SelectedMessageProtocolDownMessage,
        CouldNotSplitMessageMessage,
        UnsupportedModemException,
        GeneralModemFailureMessage,
        SimPinNotSettedMessage,

        // Message types that the pharmacist sends by hand from the notification popup
        Notification,
        NotificationWeb,
        NotificationEmail,
        NotificationSms,
        CommunicationTemplate,

        /// <summary>
        /// The order is ready at the linked pharmacy after the pickup delay (group notifications).
        /// </summary>
        [CommunicationNotificationVisibleToGroup]
        PreDispensedAtLinkedPharmacyWithDelayForDelayNotice,

        /// <summary>
        /// search all
        /// </summary>
        All = 999
    }

    /// <summary>
    /// Notification sending preference value
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CommunicationNotificationSendingPreference))]
    public enum CommunicationNotificationSendingPreference : short
    {
        /// <summary>
        /// Defaut value, will use the preference on patient profile
        /// </summary>
        AccordingToPatient = 0,

        /// <summary>
        /// Send by sms
        /// </summary>
        SMS,

        /// <summary>
        /// Send by email
        /// </summary>
        Email,

        /// <summary>
        /// Send by device
        /// </summary>
        Push,

        /// <summary>
        /// Send by email and sms
        /// </summary>
        SMSAndEmail,

        /// <summary>
        /// Search all 
        /// </summary>
        All,

        /// <summary>
        /// Not sent
        /// </summary>
        NoNotification,

        /// <summary>
        /// Not known
        /// </summary>
        Unknown,
    }

    /// <summary>
    /// Codes 0 to 2 match CommunicationNotificationMessageMode for the same names, so values can be
    /// compared across the two types.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CommunicationNotificationSource))]
    public enum CommunicationNotificationSource : short
    {
        Automatic = 0,
        Manual = 1,
        Notification = 2
    }

    /// <summary>
    /// Etat d'une demande de notification au patient.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CommunicationNotificationStatus))]
    public enum CommunicationNotificationStatus : short
    {
        /// <summary>
        /// État inconnu
        /// </summary>
        [CommunicationNotificationStatusFiltered]
        Unknown = 0,

        /// <summary>
        /// Notification en attente d'envoi.
        /// </summary>
        WaitingToSend,

        /// <summary>
        /// Notification envoyée.
        /// </summary>
        [CommunicationNotificationStatusFiltered]
        Sent,

        /// <summary>
        /// Notification complétée avec succès.
        /// </summary>
        [CommunicationNotificationStatusFiltered]
        Completed,

        /// <summary>
        /// Notification complétée avec une erreur temporaire, il faudra envoyer à nouveau le message.
        /// </summary>
        ErrorRetry,

        /// <summary>
        /// Notification complétée avec une erreur définitive, le message ne sera pas renvoyé automatiquement.
        /// </summary>
        [CommunicationNotificationStatusFiltered]
        ErrorDoNotRetry,

        /// <summary>
        /// Destination inexistante ou bloquée
        /// </summary>
        [CommunicationNotificationStatusFiltered]
        BlackListed,

        /// <summary>
        /// Notification refusée.
        /// </summary>
        [CommunicationNotificationStatusFiltered]
        Declined,

        /// <summary>
        /// search all
        /// </summary>
        [CommunicationNotificationStatusFiltered]
        All = 999,
        New = 8,
        InProgress = 9,
        Error = 10,
        AwaitingResult = 11,
        AwaitingExpiry = 12,
        Suppressed = 13,
        Cancelled = 14,
        Expired = 15,
        Delivered = 16
    }

    /// <summary>
    /// Type of notification
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CommunicationNotificationType))]
    public enum CommunicationNotificationType : int
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Notification with patient portal for the sending method
        /// </summary>
        NotificationManagedByPatientPortal = 1,

        /// <summary>
        /// Notification with Email for the sending method
        /// </summary>
        Email = 2,

        /// <summary>
        /// Notification with Sms for the sending method
        /// </summary>
        Sms = 3,

        /// <summary>
        /// Notification with device for the sending method
        /// </summary>
        Device = 4,
        UserAccountEmail = 5,
        UserAccountSms = 6,
        PatientPortalMessage = 7
    }
}
