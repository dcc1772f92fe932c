/*
 * Declares synchronous operations on work orders, task items, pending scheduled transactions,
 * dashboard tiles and extraction jobs. Arguments are a mix of request contracts and bare Guid
 * keys. The Create and Extract members return a Guid and nothing else. The count, list and patient
 * lookups for pending transactions all take ScheduledTransactionSearchParamDataContract, so one
 * filter object can drive both a count and the matching list. Nothing in the interface imposes an
 * order of calls.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.ExternalSystem;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;

namespace Infrastructure.Proxy
{
    public interface ITransactionServiceSimpleClient
    {
        void AttachTaskItemImages(TaskItemAttachedImagesDataContract request);
        void ChangeTaskItemsStatus(List<ChangeTaskItemStatusDataContract> request);
        void ChangeWorkOrderBlockedStatus(ChangeWorkOrderBlockedStatusRequestDataContract request);
        /// <summary>
        /// Identifies the work order by a bare Guid rather than a request contract. The
        /// original-order and data-entry task lookups and the three tile-detail members below do
        /// the same.
        /// </summary>
        void CloseWorkOrder(Guid request);
        ScheduledTransactionCountResultDataContract CountPendingTransactions(ScheduledTransactionSearchParamDataContract request);
        Guid CreateRxDataEntryTaskItem(CreateRxDataEntryTaskItemRequestDataContract request);
        /// <summary>
        /// Accepts any sequence of DataContractBase, so a single call can carry contracts of
        /// different derived types.
        /// </summary>
        void Delete(IEnumerable<DataContractBase> request);
        void DetachTaskItemImages(TaskItemAttachedImagesDataContract request);
        /// <summary>
        /// Takes an array, so a batch of history events goes in one call.
        /// </summary>
        void EventHistoryCreateBatch(EventsHistoryDataContract[] request);
        Guid ExtractPatient(ExtractPatientDataContract request);
        Guid ExtractPharmacyTransactions(ExtractPharmacyDataContract request);
        DashboardTileCountDataContract GetDashboardTileCount();
        DashboardTilesDataContract GetDashboardTiles();
        List<WorkOrderDataContract> GetOpenWorkOrders(GetOpenWorkOrdersRequestDataContract request);
        List<TaskItemDataContract> GetOriginalOrderTasks(Guid request);
        /// <summary>
        /// Declared as IEnumerable, unlike the List returns elsewhere in this interface. The
        /// signature therefore promises only enumeration, not indexing or a count.
        /// </summary>
        IEnumerable<ScheduledTransactionDataContract> GetPatientPendingTransactions(ScheduledTransactionSearchParamDataContract request);
        IEnumerable<ScheduledTransactionSearchResultDataContract> GetPendingTransactions(ScheduledTransactionSearchParamDataContract request);
        RxDataEntryDashboardTileDetailsDataContract GetRxDataEntryDashboardTileDetails(GetRxDataEntryDashboardTileDetailsRequestDataContract request);
        List<TaskItemDataContract> GetRxDataEntryTasksByWorkOrder(Guid request);
        /// <summary>
        /// This member and the new-patient variant return the same
        /// UpdatePatientDashboardTileDetailsDataContract but take different request types.
        /// </summary>
        UpdatePatientDashboardTileDetailsDataContract GetUpdatePatientDashboardTileDetails(GetUpdatePatientDashboardTileDetailsRequestDataContract request);
        UpdatePatientDashboardTileDetailsDataContract GetUpdatePatientDashboardTileDetailsForNewPatient(GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract request);
        UpdateWorkOrderInformationDataContract GetUpdateWorkOrderInformation(GetUpdateWorkOrderInformationRequestDataContract request);
        WorkOrderDataContract GetWorkOrderByUniqueId(GetWorkOrderRequestDataContract request);
        /// <summary>
        /// The packaging, payment and validation tile-detail members share this shape: a work-order
        /// Guid goes in and a WorkOrderDashboardTileDetailsDataContract comes out.
        /// </summary>
        WorkOrderDashboardTileDetailsDataContract GetWorkOrderPackagingDashboardTileDetails(Guid request);
        WorkOrderDashboardTileDetailsDataContract GetWorkOrderPaymentDashboardTileDetails(Guid request);
        List<ARDetailDataContract> GetWorkOrderRefundableDetails(GetWorkOrderRefundableDetailsRequestDataContract request);
        WorkOrderDashboardTileDetailsDataContract GetWorkOrderValidationDashboardTileDetails(Guid request);
        List<WorkOrderDataContract> GetWorkOrdersByUniqueIds(GetWorkOrdersRequestDataContract request);
        ExtractSalesSummaryDataContract LoadExtraSalesSummaryParameters();
        void MarkWorkOrderAsShipped(MarkWorkOrderAsShippedRequestDataContract request);
        void MoveARDetailsToExistingWorkOrder(MoveARDetailsToExistingWorkOrderRequestDataContract request);
        void ProcessWorkOrderValidation(ProcessWorkOrderValidationRequestDataContract request);
        void PublishDashboardTilesNotification();
        void RefundWorkOrder(RefundWorkOrderRequestDataContract request);
        TaskItemCollectionDataContract SearchPharmacyLinkTasks(SearchPharmacyLinkTasksRequestDataContract request);
        /// <summary>
        /// Takes and returns a sequence of ScheduledTransactionDataContract, the element type
        /// GetPatientPendingTransactions yields, so that call's output can be passed straight in.
        /// </summary>
        IEnumerable<ScheduledTransactionDataContract> SetPendingTransactionsContext(IEnumerable<ScheduledTransactionDataContract> request);
        UpdateWorkOrderDetailsResultDataContract UpdateWorkOrderDetails(UpdateWorkOrderDetailsRequestDataContract request);
    }
}
