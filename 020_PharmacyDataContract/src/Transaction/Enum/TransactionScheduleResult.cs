/*
 * Outcomes of scheduling a transaction; IsIgnored is 0, the default.
 */
namespace Pharmacy.DataContract.Transaction.Enum
{
    public enum TransactionScheduleResult
    {
        IsIgnored = 0,
        IsNullified,
        HasNullified,
        IsScheduled,
        IsUnscheduled
    }
}
