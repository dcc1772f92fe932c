/*
 * Numbers receivable kinds from 1 to 3, so the default value 0 names no member.
 */
namespace Infrastructure.DataContract.Commerce.Enum
{
    public enum ReceivableType : int
    {
        Purchase = 1,
        Adjustment = 2,
        Interest = 3
    };
}
