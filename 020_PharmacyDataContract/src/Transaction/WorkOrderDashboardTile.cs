/*
 * Defines the work order row shown on a dashboard tile and extension methods that derive display
 * values from it. The contract holds the responsible person's id and name, work order number,
 * status, source, optional due date, pre-pay mode, invoice figures, a delivery comment, a blocked
 * timestamp, a force-validation flag and the tile's patients. Each extension reads only these
 * properties and returns a fallback for a null tile instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class WorkOrderDashboardTileDataContract
    {
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        [DataMember]
        public Guid ResponsibleUniqueId { get; set; }

        [DataMember]
        public string ResponsibleLastName { get; set; }

        [DataMember]
        public string ResponsibleFirstName { get; set; }

        [DataMember]
        public bool IsResponsibleDeleted { get; set; }

        [DataMember]
        public long WorkOrderNum { get; set; }

        [DataMember]
        public WorkOrderStatus Status { get; set; }

        [DataMember]
        public WorkOrderSource Source { get; set; }

        [DataMember]
        public DateTime? DueDate { get; set; }

        [DataMember]
        public ARPrePayMode? PrePayMode { get; set; }

        [DataMember]
        public long? InvoiceNum { get; set; }

        [DataMember]
        public decimal? InvoiceTotalAmount { get; set; }

        [DataMember]
        public int? InvoiceItemCount { get; set; }

        [DataMember]
        public string DeliveryComment { get; set; }

        [DataMember]
        public DateTime? Blocked { get; set; }

        [DataMember]
        public bool ForceValidation { get; set; }

        /// <summary>
        /// Not initialized, so Patients may be null; code that reads it must check first.
        /// </summary>
        [DataMember]
        public List<WorkOrderDashboardTilePatientDataContract> Patients { get; set; }
    }

    public static class WorkOrderDashboardTileDataContractExtensions
    {
        public static string ResponsibleFullName(this WorkOrderDashboardTileDataContract workOrderDashboardTile)
        {
            if (workOrderDashboardTile == null)
            {
                return null;
            }

            // The last name is passed first, and FullNameFormatter decides the punctuation and how
            // empty parts appear.
            return FullNameFormatter.GetFormattedLastNameCommaFirstName(workOrderDashboardTile.ResponsibleLastName, workOrderDashboardTile.ResponsibleFirstName);
        }

        public static bool IsOverdue(this WorkOrderDashboardTileDataContract workOrderDashboardTile)
        {
            if (workOrderDashboardTile == null)
            {
                return false;
            }

            // A tile with no due date is never overdue.
            if (workOrderDashboardTile.DueDate.HasValue)
            {
                // Compares with local DateTime.Now, and DateTime comparison ignores Kind, so the
                // result assumes DueDate is local time. A due date exactly equal to now is not
                // overdue.
                return workOrderDashboardTile.DueDate.Value < DateTime.Now;
            }
            else
            {
                return false;
            }
        }

        public static WorkOrderStatus ComputedStatus(this WorkOrderDashboardTileDataContract workOrderDashboardTile)
        {
            if (workOrderDashboardTile == null)
            {
                // A null tile yields DownloadingOrderItemFiles as the fallback status.
                return WorkOrderStatus.DownloadingOrderItemFiles;
            }

            // ForceValidation overrides the stored Status: a tile with Status Packaging and
            // ForceValidation true returns Validation; with the flag false it returns Packaging
            // unchanged.
            if (workOrderDashboardTile.ForceValidation)
            {
                return WorkOrderStatus.Validation;
            }

            return workOrderDashboardTile.Status;
        }
    }
}
