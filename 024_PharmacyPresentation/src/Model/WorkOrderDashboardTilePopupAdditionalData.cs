/*
 * Carries work order and responsible details into the work order dashboard tile popup and back
 * again. A null-tolerant helper formats the responsible's name.
 */
using Pharmacy.DataContract.Transaction;
using System;

namespace Pharmacy.Presentation.Model
{
    /// <summary>
    /// Returned by the popup; the flag asks for the work order status refresh event to be raised.
    /// </summary>
    public class WorkOrderDashboardTilePopupResponse
    {
        public bool CallRefreshWorkOrderStatusesEvent { get; set; }
    }

    public class WorkOrderDashboardTilePopupAdditionalData
    {
        /// <summary>
        /// Builds the data from a dashboard tile by copying its fields.
        /// </summary>
        public WorkOrderDashboardTilePopupAdditionalData(WorkOrderDashboardTileDataContract workOrderDashboardTile)
        {
            WorkOrderUniqueId = workOrderDashboardTile.WorkOrderUniqueId;
            ResponsibleUniqueId = workOrderDashboardTile.ResponsibleUniqueId;
            ResponsibleLastName = workOrderDashboardTile.ResponsibleLastName;
            ResponsibleFirstName = workOrderDashboardTile.ResponsibleFirstName;
            IsResponsibleDeleted = workOrderDashboardTile.IsResponsibleDeleted;
        }

        /// <summary>
        /// Builds the data from a full work order, taking the responsible details from
        /// WorkOrderDataContract extension methods, so both constructors fill the same five
        /// properties.
        /// </summary>
        public WorkOrderDashboardTilePopupAdditionalData(WorkOrderDataContract workOrder)
        {
            WorkOrderUniqueId = workOrder.UniqueId;
            ResponsibleUniqueId = workOrder.ResponsibleUniqueId();
            ResponsibleLastName = workOrder.ResponsibleLastName();
            ResponsibleFirstName = workOrder.ResponsibleFirstName();
            IsResponsibleDeleted = workOrder.IsResponsibleDeleted();
        }
        public Guid WorkOrderUniqueId { get; set; }
        public Guid ResponsibleUniqueId { get; set; }
        public string ResponsibleLastName { get; set; }
        public string ResponsibleFirstName { get; set; }
        public bool IsResponsibleDeleted { get; set; }
    }

    public static class WorkOrderDashboardTilePopupAdditionalDataExtensions
    {
        /// <summary>
        /// Returns null for a null instance; otherwise returns the last and first names formatted
        /// by FullNameFormatter.GetFormattedLastNameCommaFirstName.
        /// </summary>
        public static string ResponsibleFullName(this WorkOrderDashboardTilePopupAdditionalData workOrderDashboardTilePopupAdditionalData)
        {
            if (workOrderDashboardTilePopupAdditionalData == null)
                return null;

            return Infrastructure.DataContract.Formatter.FullNameFormatter.GetFormattedLastNameCommaFirstName(workOrderDashboardTilePopupAdditionalData.ResponsibleLastName, workOrderDashboardTilePopupAdditionalData.ResponsibleFirstName);
        }
    }
}
