/*
 * Numbers reporting transaction kinds. Only Individual has an explicit value, so the rest count up
 * from 0 and Payment ends at 8.
 */
namespace Infrastructure.DataContract.Commerce.Reporting
{
    public enum TransactionType
    {
        Individual = 0,
        Client,
        All,
        Receivable,
        Refund,
        Adjustment,
        Advance,
        Interest,
        Payment
    }
}
