/*
 * Work order transaction kinds: a payment is 0 and a refund is 1.
 */
namespace Pharmacy.DataContract.TaskItem.Enum
{
    public enum WorkOrderTransactionCategory
    {
        WorkOrderPayment = 0,
        WorkOrderRefund = 1
    }
}
