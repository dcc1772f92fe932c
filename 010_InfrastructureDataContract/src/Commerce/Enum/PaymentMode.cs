/*
 * Numbers the ways a payment can be made, starting at 1, so the default value 0 names no member.
 */
namespace Infrastructure.DataContract.Commerce.Enum
{
    public enum PaymentMode : int
    {
        Money = 1,
        Debit = 2,
        Cheque = 3,
        CreditCard = 4,
        FundsTransfer = 5
    };
}
