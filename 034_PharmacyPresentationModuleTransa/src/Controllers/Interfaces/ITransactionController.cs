/*
 * Declares the operations the transaction module's view models call for patient summaries, pending
 * scheduled transactions, eRARs, images, automatic dispenser outputs and the work order dashboard.
 * Most reads return void and deliver their result through an Action callback. A few calls return
 * their result directly: IsConsultPatientOpenned, ReadImage, ReadOutputs,
 * GetLastPrescriptionServiceIdentifiersByTxNumber, SearchGroupLoadNextPage and
 * CreateAndSendARPayment. Many dashboard reads are paired with an argument-free Cancel method of
 * the same name. Writes on work orders, task items and stake holders take a request data contract
 * and report nothing back.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.Presentation.Workflow;
using Infrastructure.DataContract.CDM;
using Inf = Infrastructure.DataContract;
using Infrastructure.DataContract.EventsHistory;

namespace Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces
{
    public interface ITransactionController
    {
        /// <summary>
        /// The summary is looked up by the patient's unique id and handed to the callback, not
        /// returned.
        /// </summary>
        void LoadPatientSummaryAsync(Guid patientUniqueId, Action<PatientSummaryDataContract> callback);

        /// <summary>
        /// Yields search results for one category. Those results are the input type of
        /// LoadTransactionDetailsAsync below.
        /// </summary>
        void LoadPendingTransactionsAsync(TransactionCategory transactionCategory, Action<IEnumerable<ScheduledTransactionSearchResultDataContract>> callback);
        void SetPendingTransactionsContextAsync(IEnumerable<ScheduledTransactionDataContract> transactions, Action<IEnumerable<ScheduledTransactionDataContract>> callback);
        /// <summary>
        /// Takes one search result and yields the scheduled transactions behind it, as the same
        /// contract type SetPendingTransactionsContextAsync accepts.
        /// </summary>
        void LoadTransactionDetailsAsync(ScheduledTransactionSearchResultDataContract scheduledTransactionSearchResult, Action<IEnumerable<ScheduledTransactionDataContract>> callback);
        /// <summary>
        /// Accepts the DataContractBase base type, so any derived transaction contract can go in
        /// the list. Nothing is returned to confirm the deletion.
        /// </summary>
        void DeleteTransactions(List<DataContractBase> transactionsToDelete);
        /// <summary>
        /// Synchronous check, keyed by the patient's unique id like StartOpenConsultPatient's
        /// parameter.
        /// </summary>
        bool IsConsultPatientOpenned(Guid patientUniqueId);
        /// <summary>
        /// Uses the same category filter as LoadPendingTransactionsAsync but yields only a count
        /// contract.
        /// </summary>
        void CountPendingTransactionsAsync(TransactionCategory transactionCategory, Action<ScheduledTransactionCountResultDataContract> callback);
        /// <summary>
        /// Overload with no patient scope; the overload below narrows the list to one patient.
        /// </summary>
        void ListERarAsync(Action<TorsaTroListERarResponseDataContract> callback);
        /// <summary>
        /// The eRARs of one patient (the eRAR window of a patient's notification).
        /// </summary>
        void ListERarAsync(Guid patientUniqueId, Action<TorsaTroListERarResponseDataContract> callback);
        /// <summary>
        /// Fetches a single eRAR by its string OID rather than by Guid.
        /// </summary>
        void GetERarAsync(string eRarOid, Action<TorsaTroGetERarResponseDataContract> callback);
        void GetPrescriptionServices(ReadPrescriptionServicesDataContract request, Action<PrescriptionServicesDataContract> callback);
        /// <summary>
        /// Batch form: an array of ids in, an array of product images out through the callback.
        /// </summary>
        void LoadProductsImages(Guid[] uniqueIds, Action<ProductImageDataContract[]> callback);
        /// <summary>
        /// Blocking single-image read; ReadListOfImages is the asynchronous batch form, with its
        /// ids wrapped in a GuidListDataContract.
        /// </summary>
        Infrastructure.DataContract.Common.ImageDataContract ReadImage(Guid uniqueId);
        void ReadListOfImages(Infrastructure.DataContract.Common.GuidListDataContract request, Action<Infrastructure.DataContract.Common.ImageDataContract[]> callback);
        /// <summary>
        /// Takes no callback, so the caller gets no result or completion signal.
        /// </summary>
        void StartOpenConsultPatient(ConsultationPatientFileParameter patientParameter);
        /// <summary>
        /// Filtered read of dispenser outputs; the two calls below take no filter and split outputs
        /// into queued and processed.
        /// </summary>
        void GetAutomaticDispensersTransactions(ReadDispenserOutputsDataContract dc, Action<ReadDispenserOutputsResultDataContract> callback);
        void GetQueuedAutomaticDispensersTransactions(Action<OutputDataContract[]> callback);
        void GetProcessedAutomaticDispensersTransactions(Action<OutputDataContract[]> callback);
        /// <summary>
        /// Blocking read by output ids, while DeleteOutputs reports its outcome as a bool through a
        /// callback.
        /// </summary>
        OutputDataContract[] ReadOutputs(List<Guid> outputUniqueIds);
        void DeleteOutputs(List<Guid> outputUniqueIds, Action<bool> callback);
        /// <summary>
        /// Blocking lookup keyed by a long transaction number.
        /// </summary>
        GetLastPrescriptionServiceIdentifiersDataContract GetLastPrescriptionServiceIdentifiersByTxNumber(long txNumber);
        void UpdateOutputsStatusAndDetailStatus(UpdateStatusOutputListAndDetailsDataContract dataContract, Action<bool> callback);
        void RefundWorkOrder(RefundWorkOrderRequestDataContract request);
        void SearchOutput(Inf::Prescription.OutputSearchCriteriaDataContract searchCriteria, Action<Inf::Search.AggregateSearchResultDataContract<Inf::Prescription.SearchResultOutputDataContract>> callback, bool direct);
        /// <summary>
        /// Takes the same criteria type as SearchOutput and returns the page directly instead of
        /// through a callback.
        /// </summary>
        Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.Prescription.SearchResultOutputDataContract> SearchGroupLoadNextPage(Infrastructure.DataContract.Prescription.OutputSearchCriteriaDataContract searchCriteria);


        // Transaction Dashboard
        void GetDashboardTiles(Action<DashboardTilesDataContract> callback);
        /// <summary>
        /// Each tile-detail request below is followed by an argument-free Cancel counterpart, which
        /// therefore cannot name one particular request.
        /// </summary>
        void GetRxDataEntryDashboardTileDetails(GetRxDataEntryDashboardTileDetailsRequestDataContract request, Action<RxDataEntryDashboardTileDetailsDataContract> callback);
        void CancelGetRxDataEntryDashboardTileDetails();
        void GetWorkOrderPaymentDashboardTileDetails(Guid workOrderUniqueId, Action<WorkOrderDashboardTileDetailsDataContract> callback);
        void CancelGetWorkOrderPaymentDashboardTileDetails();
        void GetWorkOrderValidationDashboardTileDetails(Guid workOrderUniqueId, Action<WorkOrderDashboardTileDetailsDataContract> callback);
        void CancelGetWorkOrderValidationDashboardTileDetails();
        void GetWorkOrderPackagingDashboardTileDetails(Guid workOrderUniqueId, Action<WorkOrderDashboardTileDetailsDataContract> callback);
        void CancelGetWorkOrderPackagingDashboardTileDetails();
        /// <summary>
        /// Refundable details come back as AR detail contracts.
        /// </summary>
        void GetWorkOrderRefundableDetails(GetWorkOrderRefundableDetailsRequestDataContract request, Action<IEnumerable<ARDetailDataContract>> callback);
        void CancelGetWorkOrderRefundableDetails();
        void ChangeTaskItemsStatus(List<ChangeTaskItemStatusDataContract> request);
        /// <summary>
        /// Blocking call whose result contract is returned directly.
        /// </summary>
        CreateAndSendARPaymentResultDataContract CreateAndSendARPayment(ARPaymentDataContract request);
        /// <summary>
        /// Sends several events history records in a single call.
        /// </summary>
        void EventHistoryCreateBatch(EventsHistoryDataContract[] eventsHistoryDataContract);
        void ProcessWorkOrderValidation(ProcessWorkOrderValidationRequestDataContract request);
        void CloseWorkOrder(Guid workOrderUniqueId);
        void MarkWorkOrderAsShipped(MarkWorkOrderAsShippedRequestDataContract request);
        void AddOrUpdateStakeHolders(List<AddOrUpdateStakeHolderDataContract> dc);
        void ApplyStakeHolderChanges(ApplyStakeHolderChangesDataContract request);
        void ChangeWorkOrderBlockedStatus(ChangeWorkOrderBlockedStatusRequestDataContract request);
        void GetOpenWorkOrders(GetOpenWorkOrdersRequestDataContract request, Action<List<WorkOrderDataContract>> callback);
        void CancelGetOpenWorkOrders();
        void UpdateWorkOrderDetails(UpdateWorkOrderDetailsRequestDataContract request, Action<UpdateWorkOrderDetailsResultDataContract> callback);
        /// <summary>
        /// The callback receives an EmptyDataContract, so it only signals completion.
        /// </summary>
        void MoveARDetailsToExistingWorkOrder(MoveARDetailsToExistingWorkOrderRequestDataContract request, Action<Inf::Common.EmptyDataContract> callback);
        /// <summary>
        /// Attach and detach take the same images contract, so one instance can be used for either
        /// direction.
        /// </summary>
        void AttachTaskItemImages(TaskItemAttachedImagesDataContract images);
        void DetachTaskItemImages(TaskItemAttachedImagesDataContract images);
        void GetRxDataEntryTasksByWorkOrder(Guid workOrderUniqueId, Action<List<TaskItemDataContract>> callback);
        void CancelGetRxDataEntryTasksByWorkOrder();
        void GetUpdatePatientDashboardTileDetails(GetUpdatePatientDashboardTileDetailsRequestDataContract request, Action<UpdatePatientDashboardTileDetailsDataContract> callback);
        void CancelGetUpdatePatientDashboardTileDetails();
        void GetUpdatePatientDashboardTileDetailsForNewPatient(GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract request, Action<UpdatePatientDashboardTileDetailsDataContract> callback);
        void CancelGetUpdatePatientDashboardTileDetailsForNewPatient();
        void GetWorkOrderByUniqueId(GetWorkOrderRequestDataContract request, Action<WorkOrderDataContract> callback);
        void CancelGetWorkOrderByUniqueId();
        void GetUpdateWorkOrderInformation(GetUpdateWorkOrderInformationRequestDataContract request, Action<UpdateWorkOrderInformationDataContract> callback);
        void CancelGetUpdateWorkOrderInformation();
        void GetOriginalOrderTasks(Guid workOrderUniqueId, Action<List<TaskItemDataContract>> callback);
        void CancelGetOriginalOrderTasks();
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        void PublishDashboardTilesNotification();
    }
}
