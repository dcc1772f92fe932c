/*
 * Groups WorkOrderStatus values into fixed sets and answers membership questions about them. Each
 * set is a private static readonly array, searched linearly by the Is... methods or projected to
 * bytes by the Get...AsBytes methods. IsOpenWorkOrder, IsPaymentSectionEditable and
 * IsDeliverySectionEditable are extension methods, while the other predicates are plain static
 * methods called through the class. The sets overlap, so changing one array does not update the
 * others.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.DataContract.TaskItem
{
    public static class WorkOrderStatusExtensions
    {
        /// <summary>
        /// Open is a strict subset of Active, holding only RxDataEntry and Validation.
        /// </summary>
        private static readonly WorkOrderStatus[] OpenWorkOrderStatuses =
                new[] {
                    WorkOrderStatus.RxDataEntry,
                    WorkOrderStatus.Validation,
                };

        private static readonly WorkOrderStatus[] ActiveWorkOrderStatuses =
                new[] {
                    WorkOrderStatus.RxDataEntry,
                    WorkOrderStatus.Validation,
                    WorkOrderStatus.Payment,
                    WorkOrderStatus.PackagingDelivery,
                };

        /// <summary>
        /// Holds the same three statuses as ManageableFromPatientFileWorkOrderStatuses, but as a
        /// separate array, so editing one leaves the other unchanged.
        /// </summary>
        private static readonly WorkOrderStatus[] DashboardTileStatuses =
            new[] {
                WorkOrderStatus.Validation,
                WorkOrderStatus.Payment,
                WorkOrderStatus.PackagingDelivery,
            };

        private static readonly WorkOrderStatus[] PaymentSectionEditableStatuses =
            new[] {
                WorkOrderStatus.RxDataEntry,
                WorkOrderStatus.Validation,
                WorkOrderStatus.Payment,
            };

        private static readonly WorkOrderStatus[] DeliverySectionEditableStatuses =
            new[] {
                WorkOrderStatus.RxDataEntry,
                WorkOrderStatus.Validation,
                WorkOrderStatus.Payment,
                WorkOrderStatus.PackagingDelivery,
            };

        private static readonly WorkOrderStatus[] ManageableFromPatientFileWorkOrderStatuses =
            new[] {
                WorkOrderStatus.Validation,
                WorkOrderStatus.Payment,
                WorkOrderStatus.PackagingDelivery,
            };

        /// <summary>
        /// The only set that spans Validation through Closed. RxDataEntry is excluded.
        /// </summary>
        private static readonly WorkOrderStatus[] CopyableWorkOrderStatuses =
            new[] {
                WorkOrderStatus.Validation,
                WorkOrderStatus.Payment,
                WorkOrderStatus.PackagingDelivery,
                WorkOrderStatus.Completed,
                WorkOrderStatus.Closed
            };

        private static readonly WorkOrderStatus[] DeliveryFormPrintableWorkOrderStatuses =
            new[] {
                WorkOrderStatus.Payment,
                WorkOrderStatus.PackagingDelivery,
                WorkOrderStatus.Completed
            };

        /// <summary>
        /// Covers every status after Validation. For example, Payment returns true from
        /// IsPostValidationStatus, while Validation returns false.
        /// </summary>
        private static readonly WorkOrderStatus[] PostValidationWorkOrderStatuses =
            new[] {
                WorkOrderStatus.Payment,
                WorkOrderStatus.PackagingDelivery,
                WorkOrderStatus.Completed,
                WorkOrderStatus.Closed
            };

        /// <summary>
        /// Select is lazy, so the byte cast runs again on each enumeration, and callers get no
        /// handle on the underlying array. Each element is the enum's numeric value cast to byte.
        /// </summary>
        public static IEnumerable<byte> GetOpenWorkOrderStatusesAsBytes() => OpenWorkOrderStatuses.Select(s => (byte) s);

        public static bool IsOpenWorkOrder(this WorkOrderStatus workOrderStatus)
        {
            return OpenWorkOrderStatuses.Contains(workOrderStatus);
        }

        public static IEnumerable<byte> GetDashboardTileStatusesAsBytes() => DashboardTileStatuses.Select(s => (byte)s);

        /// <summary>
        /// Uses the same lazy projection as the other AsBytes methods, here over the four Active
        /// statuses.
        /// </summary>
        public static IEnumerable<byte> GetActiveWorkOrderStatusesAsBytes()
        {
            return ActiveWorkOrderStatuses.Select(s => (byte) s);
        }

        public static bool IsPaymentSectionEditable(this WorkOrderStatus workOrderStatus)
        {
            return PaymentSectionEditableStatuses.Contains(workOrderStatus);
        }

        public static bool IsDeliverySectionEditable(this WorkOrderStatus workOrderStatus)
        {
            return DeliverySectionEditableStatuses.Contains(workOrderStatus);
        }

        /// <summary>
        /// Not an extension method, so call it as
        /// WorkOrderStatusExtensions.IsManageableFromPatientFile(status).
        /// </summary>
        public static bool IsManageableFromPatientFile(WorkOrderStatus workOrderStatus)
        {
            return ManageableFromPatientFileWorkOrderStatuses.Contains(workOrderStatus);
        }

        public static bool IsCopyable(WorkOrderStatus workOrderStatus)
        {
            return CopyableWorkOrderStatuses.Contains(workOrderStatus);
        }

        public static bool IsDeliveryFormPrintable(WorkOrderStatus workOrderStatus)
        {
            return DeliveryFormPrintableWorkOrderStatuses.Contains(workOrderStatus);
        }

        public static bool IsPostValidationStatus(WorkOrderStatus workOrderStatus)
        {
            return PostValidationWorkOrderStatuses.Contains(workOrderStatus);
        }
    }
}
