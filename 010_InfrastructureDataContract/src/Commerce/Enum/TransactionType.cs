/*
 * Numbers commerce transaction kinds from 1 with 5 skipped, so Adjustment is 6, and neither 0 nor
 * 5 names a member.
 */
namespace Infrastructure.DataContract.Commerce.Enum
{
    public enum TransactionType : int
    {
        Movement = 1,
        Payment = 2,
        Prescription = 3,
        Receivable = 4,
        Adjustment = 6,
        Invoice = 7,
        Refund = 8
    }
}
