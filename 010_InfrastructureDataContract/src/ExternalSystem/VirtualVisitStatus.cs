/*
 * Scheduled is 0 and the default; Cancelled is 1.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    public enum VirtualVisitStatus
    {
        Scheduled,
        Cancelled
    }
}
