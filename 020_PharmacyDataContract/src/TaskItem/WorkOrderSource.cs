/*
 * Where a work order came from, with explicit values 0 to 8; PharmacistAddition is 0, so an unset
 * source reads as it.
 */
using Pharmacy.DataContract.Ressource.TaskItem;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.TaskItem
{
    /// <summary>
    /// Links each value to the same-named resource type under Ressource.TaskItem.
    /// </summary>
    [EnumResourceAttribute(typeof(Ressource.TaskItem.WorkOrderSource))]
    public enum WorkOrderSource
    {
        PharmacistAddition = 0,
        PharmacyLinkPatientPortal = 1,
        TorsaTroIvr = 2,
        PreAuthorizedRefill = 3,
        DraftPrescription = 4,
        IntegratedSystem = 5,
        DeliveryService = 6,
        OrderManagement = 7,
        OrderManagementWalkIn = 8,
    }
}
