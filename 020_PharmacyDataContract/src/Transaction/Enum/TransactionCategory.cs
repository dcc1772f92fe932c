/*
 * Combinable transaction categories, one bit each: DIS 1, Claim 2, BalanceOwing 4, FailedClaim 8.
 */
using System;

namespace Pharmacy.DataContract.Transaction.Enum
{
    [Flags]
    public enum TransactionCategory
    {
        None = 0,
        DIS = 1 << 0,
        Claim = 1 << 1,
        BalanceOwing = 1 << 2,
        FailedClaim = 1 << 3
    }
}
