/*
 * All is its own value, 2, not a combination of the other two.
 */
namespace Pharmacy.DataContract.Workflow
{
    public enum PatientNotificationContext
    {
        LocalSystem = 0,
        ExternalSystemDis = 1,
        All = 2
    }
}
