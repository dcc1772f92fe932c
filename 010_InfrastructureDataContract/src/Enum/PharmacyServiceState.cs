/*
 * Service lifecycle state; Stopped is 0 and so the default.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum PharmacyServiceState
    {
        Stopped = 0,
        Starting = 1,
        Started = 2
    }
}
