/*
 * Summary statuses numbered 0 to 12. Each Description attribute repeats its member name exactly,
 * so a Description lookup returns the same text as ToString.
 */
using System.ComponentModel;

namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum RxSummaryWorkOrderStatus
    {
        [Description("None")]
        None,
        [Description("RxDataEntryRefillRx")]
        RxDataEntryRefillRx,
        [Description("RxDataEntryNewRx")]
        RxDataEntryNewRx,
        [Description("RxDataEntryTransferRx")]
        RxDataEntryTransferRx,
        [Description("RxDataEntryRenewRx")]
        RxDataEntryRenewRx,
        /// <summary>
        /// The WorkOrder members, 5 to 8, follow the RxDataEntry ones at 1 to 4.
        /// </summary>
        [Description("WorkOrderRxDataEntry")]
        WorkOrderRxDataEntry,
        [Description("WorkOrderValidation")]
        WorkOrderValidation,
        [Description("WorkOrderPayment")]
        WorkOrderPayment,
        [Description("WorkOrderPackagingDelivery")]
        WorkOrderPackagingDelivery,
        /// <summary>
        /// Approved 9 through NotAvailable 12 close the list.
        /// </summary>
        [Description("Approved")]
        Approved,
        [Description("Denied")]
        Denied,
        [Description("ExpectToBeAvailable")]
        ExpectToBeAvailable,
        [Description("NotAvailable")]
        NotAvailable,
    }
}
