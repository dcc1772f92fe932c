/*
 * Detailed work order states with explicit values 0 to 11, so stored numbers stay the same if
 * members are reordered; AwaitingValidation is 0, the default.
 */
using Pharmacy.DataContract.Ressource.TaskItem.Enum;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.TaskItem.Enum
{
    /// <summary>
    /// Links the enum to the same-named resource type under Ressource.TaskItem.Enum.
    /// </summary>
    [EnumResourceAttribute(typeof(Ressource.TaskItem.Enum.WorkOrderDetailedStatus))]
    public enum WorkOrderDetailedStatus
    {
        AwaitingValidation = 0,
        PaidInPerson = 1,
        AwaitingPayment = 2,
        Refunded = 3,
        PickedUpInPharmacy = 4,
        AwaitingDelivery = 5,
        Delivered = 6,
        Shipped = 7,
        Closed = 8,
        Waiting = 9,
        WaitingConfirm = 10,
        Paid = 11
    }
}
