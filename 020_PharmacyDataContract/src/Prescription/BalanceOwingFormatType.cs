/*
 * Three balance owing formats, valued 0, 1 and 2.
 */
namespace Pharmacy.DataContract.Prescription
{
    public enum BalanceOwingFormatType
    {
        EventHistory,
        PendingTransaction,
        MultilineFormat
    }
}
