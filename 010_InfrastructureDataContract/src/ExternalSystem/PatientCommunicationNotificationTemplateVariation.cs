/*
 * Template variants such as Unlinked, OnlineGuest or LinkedCareGiver; None, at 0, is the default.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    public enum PatientCommunicationNotificationTemplateVariation
    {
        None = 0,
        Unlinked = 1,
        NoIntegration = 2,
        OnlineGuest = 3,
        LinkedPatient = 4,
        LinkedCareGiver = 5,
        UserAccount = 6,
    }
}
