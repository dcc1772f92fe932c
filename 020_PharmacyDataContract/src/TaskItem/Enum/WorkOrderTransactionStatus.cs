/*
 * Work order transaction states; WaitingForPayment is 0, the default.
 */
namespace Pharmacy.DataContract.TaskItem.Enum
{
    public enum WorkOrderTransactionStatus
    {
        WaitingForPayment = 0,
        Paid = 1,
        NotApplicable = 2
    }
}
