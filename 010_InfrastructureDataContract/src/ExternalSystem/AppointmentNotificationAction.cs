/*
 * Lists three appointment notification actions, numbered from zero: create, cancel, reschedule.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    public enum AppointmentNotificationAction
    {
        Create = 0,
        Cancel = 1,
        Reschedule = 2
    }
}
