/*
 * Builds a per-prescription summary status list from two sources: active work-order prescriptions
 * and dashboard task items. Work orders are mapped first, each of four workflow stages to a
 * matching summary status; task items are processed afterwards, and an active task item of a
 * mapped type replaces any entry already recorded for the same prescription. A prescription
 * covered by a qualifying task item therefore ends up with only the task-item status. Null is
 * returned only when both inputs are null.
 */
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.TaskItem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using TaskItemType = Pharmacy.DataContract.TaskItem.TaskItemType;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Pairs a prescription id with its summary work-order status.
    /// </summary>
    [DataContract]
    public class PrescriptionServiceRxSummaryWorkOrderStatusDataContract
    {
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        [DataMember]
        public RxSummaryWorkOrderStatus RxSummaryWorkOrderStatus { get; set; }
    }

    public static class PrescriptionServiceRxSummaryWorkOrderStatusDataContractExtensions
    {
        /// <summary>
        /// Two passes fill one list. Example: a work order at Validation for prescription P yields
        /// (P, WorkOrderValidation); an active NewRx task item for P then removes that entry and
        /// adds (P, RxDataEntryNewRx). If one input is null and the other empty, an empty list is
        /// returned rather than null.
        /// </summary>
        public static List<PrescriptionServiceRxSummaryWorkOrderStatusDataContract> GetPrescriptionServiceRxSummaryWorkOrderStatuses(TaskItemCollectionDataContract pharmacyLinkTaskItems,
            List<ActiveWorkOrderPrescriptionDataContract> activeWorkOrderPrescriptionsInARDetails)
        {
            // Null signals that neither source was supplied; a single null input is treated as
            // empty.
            if (pharmacyLinkTaskItems == null && activeWorkOrderPrescriptionsInARDetails == null)
            {
                return null;
            }

            var workOrderStatuses = new List<PrescriptionServiceRxSummaryWorkOrderStatusDataContract>();

            if (activeWorkOrderPrescriptionsInARDetails != null && activeWorkOrderPrescriptionsInARDetails.Any())
            {
                foreach (var activeWorkOrderPrescriptionDataContract in activeWorkOrderPrescriptionsInARDetails)
                {
                    RxSummaryWorkOrderStatus rxSummaryWorkOrderStatus;

                    switch (activeWorkOrderPrescriptionDataContract.WorkOrderStatus)
                    {
                        case WorkOrderStatus.RxDataEntry:
                            rxSummaryWorkOrderStatus = RxSummaryWorkOrderStatus.WorkOrderRxDataEntry;
                            break;
                        case WorkOrderStatus.Validation:
                            rxSummaryWorkOrderStatus = RxSummaryWorkOrderStatus.WorkOrderValidation;
                            break;
                        case WorkOrderStatus.Payment:
                            rxSummaryWorkOrderStatus = RxSummaryWorkOrderStatus.WorkOrderPayment;
                            break;
                        case WorkOrderStatus.PackagingDelivery:
                            rxSummaryWorkOrderStatus = RxSummaryWorkOrderStatus.WorkOrderPackagingDelivery;
                            break;
                        // Any other work-order status adds no entry and moves on to the next work
                        // order.
                        default:
                            continue;
                    }
                    workOrderStatuses.Add(new PrescriptionServiceRxSummaryWorkOrderStatusDataContract()
                    {
                        PrescriptionIdentifier = activeWorkOrderPrescriptionDataContract.PrescriptionIdentifier,
                        RxSummaryWorkOrderStatus = rxSummaryWorkOrderStatus
                    });
                }
            }

            //This part is done after the prescriptionactivearprescription
            // It will erase in the collection all the values emitted by the prescriptionactivearprescription
            if (pharmacyLinkTaskItems != null && pharmacyLinkTaskItems.Any())
            {
                foreach (var taskItem in pharmacyLinkTaskItems)
                {
                    // Only task items tied to a prescription and reported active for the dashboard
                    // can affect the result.
                    if (taskItem.PrescriptionIdentifier.HasValue && taskItem.IsActiveDashboardItem())
                    {
                        RxSummaryWorkOrderStatus rxSummaryWorkOrderStatus;
                        switch (taskItem.Type)
                        {
                            // Manual refill and renewal items leave any existing entry, including
                            // a work-order status, untouched.
                            case TaskItemType.ManualRefill:
                                continue;
                            case TaskItemType.ManualRenewal:
                                continue;
                            case TaskItemType.RefillRx:
                                rxSummaryWorkOrderStatus = RxSummaryWorkOrderStatus.RxDataEntryRefillRx;
                                break;
                            case TaskItemType.NewRx:
                                rxSummaryWorkOrderStatus = RxSummaryWorkOrderStatus.RxDataEntryNewRx;
                                break;
                            case TaskItemType.TransferRx:
                                rxSummaryWorkOrderStatus = RxSummaryWorkOrderStatus.RxDataEntryTransferRx;
                                break;
                            case TaskItemType.RenewRx:
                                rxSummaryWorkOrderStatus = RxSummaryWorkOrderStatus.RxDataEntryRenewRx;
                                break;
                            // Unmapped task types likewise leave existing entries as they are.
                            default:
                                continue;
                        }

                        // Removing first makes the task item win over a work-order entry and over
                        // any earlier task item for the same prescription, so the last qualifying
                        // item in enumeration order decides.
                        workOrderStatuses.RemoveAll(i => i.PrescriptionIdentifier == taskItem.PrescriptionIdentifier.Value);
                        workOrderStatuses.Add(new PrescriptionServiceRxSummaryWorkOrderStatusDataContract()
                        {
                            PrescriptionIdentifier = taskItem.PrescriptionIdentifier.Value,
                            RxSummaryWorkOrderStatus = rxSummaryWorkOrderStatus
                        });
                    }
                }
            }

            // Non-null whenever at least one input is non-null, though possibly empty.
            return workOrderStatuses;
        }
    }
}
