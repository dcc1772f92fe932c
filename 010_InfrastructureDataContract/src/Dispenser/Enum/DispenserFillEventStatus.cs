/*
 * Numbers dispenser fill-event statuses. Error is 0, so an unset status reads as Error.
 */
namespace Infrastructure.DataContract.Dispenser.Enum
{
    public enum DispenserFillEventStatus : int
    {
        Error = 0,
        Queued = 1,
        Started = 2,
        Completed = 3,
        ScannedOut = 4,
        NotFound = 5
    }
}
