/*
 * Work order steps in tens from 10 to 90, with no member at 0; New is 90, so a numeric comparison
 * puts it last.
 */
namespace Pharmacy.DataContract.TaskItem
{
    public enum WorkOrderStatus
    {
        DownloadingOrderItemFiles = 10,
        RxDataEntry = 20,
        Validation = 30,
        Payment = 40,
        PackagingDelivery = 50,
        Completed = 60,
        Closed = 70,
        ProcessingPrescriptions = 80,
        New = 90
    }
}
