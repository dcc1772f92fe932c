/*
 * Claim transaction views: RxList is 0 and Progression is 1.
 */
namespace Pharmacy.DataContract.Transaction.Enum
{
    public enum PrescriptionClaimTransaction
    {
        RxList = 0,
        Progression = 1
    }
}
