/*
 * Kinds of pharmacy notifications with fixed numbers 0 to 22; None is 0, and a new kind takes the
 * next number after 22 so existing numbers keep their meaning.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum PharmacyNotificationType
    {
        None = 0,
        AppointmentChanged = 1,
        Cache = 2,
        CacheSync = 3,
        BalanceOwingChanged = 4,
        ImageScanned = 5,
        ScheduledTransactionChanged = 6,
        DispenserWorkOrderStatusAvailable = 7,
        TaskItemChanged = 8,
        AssignVaccinationToAppointmentNotification = 9,
        CommunicationFaxChanged = 10,
        DashboardTilesChanged = 11,
        ManagePaymentCard = 12,
        RefundSession = 13,
        PharmacyLinkGetUserAccount = 14,
        RegistrationLinksChanged = 15,
        BatchOperationCompleted = 16,
        PreAuthorizedRefillsChanged = 17,
        GetPharmacyLinkPatientNotificationRecipients = 18,

        /// <summary>
        /// RecentPatientCache (19) and RecentHealthProfessionalCache (20) are separate values from
        /// Cache (2) and CacheSync (3).
        /// </summary>
        RecentPatientCache = 19,

        RecentHealthProfessionalCache = 20,
        NotifierPharmacieSynchronisationParametre = 21,
        /// <summary>
        /// A cached search failed on the server.
        /// </summary>
        CachedSearchError = 22
    }
}
