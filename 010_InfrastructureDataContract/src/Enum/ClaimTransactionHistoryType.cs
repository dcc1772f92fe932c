/*
 * Kinds of claim transaction history entries, stored as short values.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum ClaimTransactionHistoryType : short
    {
        ClaimSequence = 0,

        PreviouslyPaid = 1,

        MissingCash = 2,

        DoubleCash = 3
    }
}
