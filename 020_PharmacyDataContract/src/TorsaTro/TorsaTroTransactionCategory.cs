/*
 * Transaction categories numbered from 1, so the default 0 matches no member.
 */
namespace Pharmacy.DataContract.TorsaTro
{
    public enum TorsaTroTransactionCategory
    {
        RefillRequest = 1,
        RefillRequestCompleted = 2,
        PreAuthorizedRefills = 3,
        Erars = 4,
        Document = 5
    }
}
