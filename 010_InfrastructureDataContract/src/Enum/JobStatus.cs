/*
 * Job states; Pending is 0, so it is the default value.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum JobStatus
    {
        Pending,
        InProgress,
        Done,
        Aborted,
    }
}
