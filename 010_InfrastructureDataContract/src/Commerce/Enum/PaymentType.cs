/*
 * Numbers payment kinds from 1 with 9 skipped, so OnSite is 10, and neither 0 nor 9 names a
 * member.
 */
namespace Infrastructure.DataContract.Commerce.Enum
{
    public enum PaymentType : int
    {
        Payment = 1,
        PaymentAuthorization = 2,
        RecurringBill = 3,
        Refund = 4,
        Cancellation = 5,
        Cheque = 6,
        Rebill = 7,
        CreditCard = 8,
        OnSite = 10,
        CashOnDelivery = 11,
        Online = 12
    };
}
