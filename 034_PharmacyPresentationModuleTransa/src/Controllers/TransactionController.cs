/*
 * Connects the pharmacy presentation layer to the transaction, TorsaTro, prescription, CDM and
 * patient services. Many public methods come in pairs. A public entry point passes its argument, a
 * private or internal worker and the caller's callback to a QueueableController. The worker later
 * calls a service client taken from its factory, and its return value is the result delivered to
 * the callback. The queueing controllers are static, so every instance shares them, and the Cancel
 * methods act on the same shared entries. The other methods call a client synchronously on the
 * caller's thread, while the patient data handler and the workflow controller are created lazily
 * on first use.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Proxy;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Workflow;
using Infrastructure.Common.Helpers;

namespace Pharmacy.Presentation.Module.Transaction.Controllers
{
    public class TransactionController : ITransactionController
    {
        /// <summary>
        /// Read by the eRAR workers to fill ResponsiblePharmacistId; its PharmacystResponsible may
        /// be null, and those workers check for that.
        /// </summary>
        private readonly IApplicationContext _applicationContext;
        /// <summary>
        /// Wrapped in Lazy, so the supplied factory runs at most once, on the first read of
        /// PatientDataHandler, and that one handler is reused afterwards.
        /// </summary>
        private readonly Lazy<IPatientDataHandler> _patientDataHandler;
        /// <summary>
        /// Unlike the Lazy fields, service client factories are kept as Func and invoked on every
        /// call, so each operation asks the factory for a client; whether that yields a new
        /// instance is up to the factory.
        /// </summary>
        private readonly Func<ITransactionServiceSimpleClient> _transactionClientFactory;
        private readonly Func<ITorsaTroServiceSimpleClient> _torsaTroClientFactory;
        private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClientFactory;
        private readonly Func<IPharmacyCdmServiceSimpleClient> _cdmClient;
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        /// <summary>
        /// Shared by IsConsultPatientOpenned, StartOpenConsultPatient and the ClientController
        /// property; all three read the same lazily created instance.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _clientControllerFactory;

        protected IPatientDataHandler PatientDataHandler { get { return _patientDataHandler.Value; } }

        protected IWorkflowClientController ClientController { get { return _clientControllerFactory.Value; } }

        /// <summary>
        /// Only stores dependencies; nothing is resolved or called here. The patient data handler
        /// and workflow controller factories are deferred through Lazy, and the service client
        /// factories are kept to be invoked per call.
        /// </summary>
        public TransactionController( IApplicationContext applicationContext, Func<IPatientDataHandler> patientDataHandlerFactory,  Func<ITransactionServiceSimpleClient> transactionClientFactory, Func<ITorsaTroServiceSimpleClient> torsaTroClientFactory, Func<IPrescriptionServiceSimpleClient> prescriptionClientFactory, Func<IPharmacyCdmServiceSimpleClient> cdmClient, Func<IPatientServiceSimpleClient> patientClientFactory, Func<IWorkflowClientController> clientControllerFactory)
        {
            _applicationContext = applicationContext;
            _patientDataHandler = new Lazy<IPatientDataHandler>(patientDataHandlerFactory);
            _cdmClient = cdmClient;
            _transactionClientFactory = transactionClientFactory;
            _torsaTroClientFactory = torsaTroClientFactory;
            _prescriptionClientFactory = prescriptionClientFactory;
            _patientClientFactory = patientClientFactory;
            _clientControllerFactory = new Lazy<IWorkflowClientController>(clientControllerFactory);
        }

        /// <summary>
        /// Returns false both when the workflow controller has no master data context for the
        /// patient and when that context belongs to another workflow type; only a ConsultPatient
        /// workflow yields true.
        /// </summary>
        public bool IsConsultPatientOpenned(Guid patientUniqueId)
        {
            var dataContext = _clientControllerFactory.Value.GetMasterWorkflowDataContext(patientUniqueId);
            return dataContext != null && dataContext.WorkflowType == WorkflowType.ConsultPatient;
        }

        /// <summary>
        /// Starts the consultation through the lazily created workflow controller; no check against
        /// IsConsultPatientOpenned is made here, so callers decide whether to start another one.
        /// </summary>
        public void StartOpenConsultPatient(ConsultationPatientFileParameter patientParameter)
        {
            _clientControllerFactory.Value.StartConsultationPatientFile(patientParameter);
        }

        /// <summary>
        /// Static and therefore shared by every TransactionController instance. The eRAR list/get
        /// calls and GetPrescriptionServices all enqueue here, so they share one queue even though
        /// they use different service clients.
        /// </summary>
        private static readonly QueueableController TorsaTroQueueableController =
        new QueueableController("TransactionController.TorsaTroQueueableController", false, 0);

        /// <summary>
        /// Static queue shared by every automatic dispenser read, delete and status update in this
        /// class, so those operations go through one controller.
        /// </summary>
        private static readonly QueueableController AutomaticDispensersQueueableController =
        new QueueableController("TransactionController.AutomaticDispensersQueueableController", false, 0);

        /// <summary>
        /// Entries are addressed by position. Each call site's index matches the name at that place
        /// in this list: ReadListOfImages is the sixth name and uses index 5, GetOriginalOrderTasks
        /// is the seventeenth and uses 16. Inserting or reordering a name shifts every later index,
        /// so the numeric indexes below must be updated with it.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
            "TransactionController.GetDashboardTiles",
            "TransactionController.GetRxDataEntryDashboardTileDetails",
            "TransactionController.GetWorkOrderPaymentDashboardTileDetails",
            "TransactionController.GetWorkOrderValidationDashboardTileDetails",
            "TransactionController.GetWorkOrderPackagingDashboardTileDetails",
            "TransactionController.ReadListOfImages",
            "TransactionController.GetOpenWorkOrders",
            "TransactionController.UpdateWorkOrderDetails",
            "TransactionController.MoveARDetailsToExistingWorkOrder",
            "TransactionController.GetWorkOrderRefundableDetails",
            "TransactionController.RefundWorkOrder",
            "TransactionController.GetRxDataEntryTasksByWorkOrder",
            "TransactionController.GetUpdatePatientDashboardTileDetails",
            "TransactionController.GetUpdatePatientDashboardTileDetailsForNewPatient",
            "TransactionController.GetWorkOrderByUniqueId",
            "TransactionController.GetUpdateWorkOrderInformation",
            "TransactionController.GetOriginalOrderTasks"
        );

        /// <summary>
        /// Static search controller used only by SearchOutput; SearchGroupLoadNextPage does not go
        /// through it.
        /// </summary>
        private static readonly SearchController SearchController =
        new SearchController();

        #region Async methods

        /// <summary>
        /// Unlike the shared static controllers, each call builds its own QueueableController with
        /// a different flag, so calls made through here are not queued behind one another on a
        /// common instance and cannot be cancelled through this class.
        /// </summary>
        private static void ExecuteAsynCall<TParam, TResult>(TParam param, Func<TParam, TResult> asyncCall, Action<TResult> callback)
        {
            new QueueableController("TransactionController.ExecuteAsynCall", true, 0).Enqueue(param, asyncCall, callback);
        }

        /// <summary>
        /// Loads the full pending-transaction list for a category. Compare
        /// CountPendingTransactionsAsync, which sends the same category with FullLoading off.
        /// </summary>
        public void LoadPendingTransactionsAsync(
            TransactionCategory transactionCategory,
            Action<IEnumerable<ScheduledTransactionSearchResultDataContract>> callback)
        {
            ExecuteAsynCall(transactionCategory, GetPendingTransactions, callback);
        }

        /// <summary>
        /// Sends the given transactions to the service and passes the service's returned list, not
        /// the input, to the callback.
        /// </summary>
        public void SetPendingTransactionsContextAsync(
            IEnumerable<ScheduledTransactionDataContract> transactions,
            Action<IEnumerable<ScheduledTransactionDataContract>> callback)
        {
            ExecuteAsynCall(transactions, SetPendingTransactionsContext, callback);
        }

        public void CountPendingTransactionsAsync(
            TransactionCategory transactionCategory,
            Action<ScheduledTransactionCountResultDataContract> callback)
        {
            ExecuteAsynCall(transactionCategory, CountPendingTransactions, callback);
        }

        /// <summary>
        /// FullLoading is false because only counts are needed. GetPendingTransactions sends the
        /// same category with FullLoading true.
        /// </summary>
        protected ScheduledTransactionCountResultDataContract CountPendingTransactions( TransactionCategory transactionCategory)
        {
            var searchParameters = new ScheduledTransactionSearchParamDataContract
            {
                Category = transactionCategory,
                FullLoading = false
            };

            return _transactionClientFactory().CountPendingTransactions(searchParameters);
        }

        /// <summary>
        /// Internal worker for LoadPendingTransactionsAsync; FullLoading true asks the service for
        /// complete results, in contrast to the count request.
        /// </summary>
        internal IEnumerable<ScheduledTransactionSearchResultDataContract> GetPendingTransactions(
            TransactionCategory transactionCategory)
        {
            var searchParameters = new ScheduledTransactionSearchParamDataContract
            {
                Category = transactionCategory,
                FullLoading = true
            };

            return _transactionClientFactory().GetPendingTransactions(searchParameters);
        }

        internal IEnumerable<ScheduledTransactionDataContract> SetPendingTransactionsContext(
            IEnumerable<ScheduledTransactionDataContract> transactions)
        {
            return _transactionClientFactory().SetPendingTransactionsContext(transactions);
        }

        public void LoadTransactionDetailsAsync(
            ScheduledTransactionSearchResultDataContract scheduledTransactionSearchResult,
            Action<IEnumerable<ScheduledTransactionDataContract>> callback)
        {
            ExecuteAsynCall(scheduledTransactionSearchResult, GetTransactionDetails, callback);
        }
        /// <summary>
        /// Narrows the search to one patient in the category of the selected result. PatientSummary
        /// must be non-null, since its UniqueId is read without a check. IncludeDeleted follows the
        /// result's IncludeDeletedServiceDetail, so deleted service details come back only when the
        /// selected row asked for them.
        /// </summary>
        internal IEnumerable<ScheduledTransactionDataContract> GetTransactionDetails(
            ScheduledTransactionSearchResultDataContract scheduledTransactionSearchResult)
        {
            var searchParameters = new ScheduledTransactionSearchParamDataContract
            {
                Category = scheduledTransactionSearchResult.Category,
                PatientUniqueId = scheduledTransactionSearchResult.PatientSummary.UniqueId,
                FullLoading = true,
                IncludeDeleted = scheduledTransactionSearchResult.IncludeDeletedServiceDetail
            };

            // Uses GetPatientPendingTransactions rather than GetPendingTransactions because the
            // parameters carry a PatientUniqueId.
            return _transactionClientFactory().GetPatientPendingTransactions(searchParameters);
        }

        /// <summary>
        /// Goes through the patient data handler rather than a service client; the handler, created
        /// on first use, supplies the summary profile.
        /// </summary>
        public void LoadPatientSummaryAsync(Guid patientUniqueId, Action<PatientSummaryDataContract> callback)
        {
            ExecuteAsynCall(patientUniqueId, GetCachedPatientSummary, callback);
        }

        protected PatientSummaryDataContract GetCachedPatientSummary(Guid patientUniqueId)
        {
            return PatientDataHandler.GetSummaryProfile(patientUniqueId);
        }

        /// <summary>
        /// Wraps the id in a DataContractBase because the handler's GetFullProfile takes that
        /// contract rather than a bare Guid.
        /// </summary>
        protected PatientDataContract GetCachedPatientFullProfile(Guid patientUniqueId)
        {
            return PatientDataHandler.GetFullProfile(new Infrastructure.DataContract.DataContractBase(patientUniqueId));
        }

        /// <summary>
        /// Synchronous: the delete runs on the caller's thread, and any service exception reaches
        /// the caller directly.
        /// </summary>
        public void DeleteTransactions(List<DataContractBase> transactionsToDelete)
        {
            _transactionClientFactory().Delete(transactionsToDelete);
        }

        /// <summary>
        /// Lists eRARs for the responsible pharmacist without a patient filter. The worker builds
        /// its request from the application context, so string.Empty is only the queued argument.
        /// </summary>
        public void ListERarAsync(Action<TorsaTroListERarResponseDataContract> callback)
        {
            TorsaTroQueueableController.Enqueue(string.Empty, ListERar, callback);
        }

        /// <summary>
        /// With no responsible pharmacist set, the request carries Guid.Empty as the pharmacist id.
        /// A TorsaTro fault is not rethrown: its detail is converted and returned in the response's
        /// Exception property, so the callback gets a response object either way and must check
        /// Exception. Any other exception type is not caught here.
        /// </summary>
        internal TorsaTroListERarResponseDataContract ListERar(string param)
        {
            try
            {
                var proxy = _torsaTroClientFactory();
                var requestDataContract = new TorsaTroListERarRequestDataContract
                {
                    ResponsiblePharmacistId = _applicationContext.PharmacystResponsible == null
                        ? Guid.Empty
                        : _applicationContext.PharmacystResponsible.Pharmacyst
                };

                return proxy.ListERar(requestDataContract);
            }
            catch (FaultException<TorsaTroJalsavanError> ex)
            {
                return new TorsaTroListERarResponseDataContract { Exception = ExceptionHelper.ConvertException(ex.Detail) };
            }
        }

        /// <summary>
        /// Overload of the unfiltered ListERarAsync: adding a patient id routes to ListPatientERar
        /// on the same shared TorsaTro queue.
        /// </summary>
        public void ListERarAsync(Guid patientUniqueId, Action<TorsaTroListERarResponseDataContract> callback)
        {
            TorsaTroQueueableController.Enqueue(patientUniqueId, ListPatientERar, callback);
        }

        /// <summary>
        /// Same request as ListERar, limited to the patient's eRARs.
        /// </summary>
        internal TorsaTroListERarResponseDataContract ListPatientERar(Guid patientUniqueId)
        {
            // Same pharmacist fallback and fault handling as ListERar; the only difference in the
            // request is the PatientUniqueId filter.
            try
            {
                var proxy = _torsaTroClientFactory();
                var requestDataContract = new TorsaTroListERarRequestDataContract
                {
                    ResponsiblePharmacistId = _applicationContext.PharmacystResponsible == null
                        ? Guid.Empty
                        : _applicationContext.PharmacystResponsible.Pharmacyst,
                    PatientUniqueId = patientUniqueId
                };

                return proxy.ListERar(requestDataContract);
            }
            catch (FaultException<TorsaTroJalsavanError> ex)
            {
                return new TorsaTroListERarResponseDataContract { Exception = ExceptionHelper.ConvertException(ex.Detail) };
            }
        }

        public void GetERarAsync(string eRarOid, Action<TorsaTroGetERarResponseDataContract> callback)
        {
            TorsaTroQueueableController.Enqueue(eRarOid, GetERar, callback);
        }

        /// <summary>
        /// Fetches one eRAR by its oid. Pharmacist id falls back to Guid.Empty as in the list
        /// calls, and a TorsaTro fault comes back in the response's Exception property instead of
        /// being thrown.
        /// </summary>
        internal TorsaTroGetERarResponseDataContract GetERar(string eRarOid)
        {
            try
            {
                var proxy = _torsaTroClientFactory();

                var requestDataContract = new TorsaTroGetErarRequestDataContract
                {
                    ResponsiblePharmacistId = _applicationContext.PharmacystResponsible == null
                        ? Guid.Empty
                        : _applicationContext.PharmacystResponsible.Pharmacyst,
                    ErarOid = eRarOid
                };

                return proxy.GetERar(requestDataContract);
            }
            catch (FaultException<TorsaTroJalsavanError> ex)
            {
                return new TorsaTroGetERarResponseDataContract { Exception = ExceptionHelper.ConvertException(ex.Detail) };
            }
        }

        /// <summary>
        /// Queued on the TorsaTro controller although the worker calls the prescription service, so
        /// it waits behind any pending eRAR requests.
        /// </summary>
        public void GetPrescriptionServices(ReadPrescriptionServicesDataContract request, Action<PrescriptionServicesDataContract> callback)
        {
            TorsaTroQueueableController.Enqueue(request, GetPrescriptionServices, callback);
        }

        /// <summary>
        /// No fault handling here, in contrast to the eRAR workers: any service exception leaves
        /// this method without being converted into the result.
        /// </summary>
        internal PrescriptionServicesDataContract GetPrescriptionServices(ReadPrescriptionServicesDataContract request)
        {
            var proxy = _prescriptionClientFactory();

            return proxy.GetPrescriptionServices(request);
        }

        /// <summary>
        /// An empty array enqueues nothing, so the callback is never invoked for it; callers must
        /// not wait for a reply in that case. A null array throws on the Length check.
        /// </summary>
        public void LoadProductsImages(Guid[] uniqueIds, Action<ProductImageDataContract[]> callback)
        {
            if (uniqueIds.Length != 0)
                ExecuteAsynCall(uniqueIds, LoadProductsImagesAsync, callback);
        }

        /// <summary>
        /// Runs synchronously despite its name and is also the worker queued by LoadProductsImages.
        /// An empty input returns an empty array without calling the CDM service.
        /// </summary>
        public ProductImageDataContract[] LoadProductsImagesAsync(Guid[] uniqueIds)
        {
            return uniqueIds.Length == 0 ? new ProductImageDataContract[0] : _cdmClient().ReadAllProductImages(uniqueIds);
        }

        /// <summary>
        /// Synchronous single-image read from the CDM service on the caller's thread.
        /// </summary>
        public ImageDataContract ReadImage(Guid uniqueId)
        {
            return _cdmClient().ReadImage(uniqueId);
        }

        /// <summary>
        /// Uses the ReadListOfImages entry of the shared list, index 5.
        /// </summary>
        public void ReadListOfImages(
            GuidListDataContract request, Action<ImageDataContract[]> callback)
        {
            QueueableControllers[5].Enqueue(request, ReadListOfImages, callback);
        }

        private ImageDataContract[] ReadListOfImages(GuidListDataContract request)
        {
            return _cdmClient().ReadListOfImages(request);
        }

        #endregion

        #region Automatic Dispensers

        /// <summary>
        /// Get Automatic dispenser outputs 
        /// </summary>
        public void GetAutomaticDispensersTransactions(
            ReadDispenserOutputsDataContract dc,
            Action<ReadDispenserOutputsResultDataContract> callback)
        {
            // Goes through the shared dispenser queue, which the other output reads, deletes and
            // updates also use.
            AutomaticDispensersQueueableController.Enqueue(dc, GetAutomaticDispensersTransactions, callback);
        }

        internal ReadDispenserOutputsResultDataContract GetAutomaticDispensersTransactions(
            ReadDispenserOutputsDataContract dc)
        {
            return _prescriptionClientFactory().ReadDispenserOutputs(dc);
        }

        /// <summary>
        /// Passes the status set itself as the queued argument, so the worker sends exactly these
        /// statuses to ReadDispenserOutputsByStatus.
        /// </summary>
        public void GetQueuedAutomaticDispensersTransactions(Action<OutputDataContract[]> callback)
        {
            // Queued and InProgressInDispenser are the statuses treated as still waiting.
            AutomaticDispensersQueueableController.Enqueue(
                new[] { OutputStatus.Queued, OutputStatus.InProgressInDispenser },
                GetQueuedAutomaticDispensersTransactions,
                callback);
        }

        public void GetProcessedAutomaticDispensersTransactions(Action<OutputDataContract[]> callback)
        {
            // Reuses GetQueuedAutomaticDispensersTransactions; only the status set differs. Here
            // it is Done, Error and None.
            AutomaticDispensersQueueableController.Enqueue(
                new[] { OutputStatus.Done, OutputStatus.Error, OutputStatus.None },
                GetQueuedAutomaticDispensersTransactions,
                callback);
        }

        /// <summary>
        /// Worker for both the queued and the processed views; the status array it receives is the
        /// only thing that tells the two apart.
        /// </summary>
        internal OutputDataContract[] GetQueuedAutomaticDispensersTransactions(
            OutputStatus[] statuses)
        {
            return _prescriptionClientFactory().ReadDispenserOutputsByStatus(statuses);
        }

        /// <summary>
        /// Synchronous read by output ids, outside the dispenser queue, so it does not wait behind
        /// queued dispenser calls.
        /// </summary>
        public OutputDataContract[] ReadOutputs(List<Guid> outputUniqueIds)
        {
            return _prescriptionClientFactory().ReadOutputs(outputUniqueIds);
        }

        public void DeleteOutputs(List<Guid> outputUniqueIds, Action<bool> callback)
        {
            AutomaticDispensersQueueableController.Enqueue(outputUniqueIds, DeleteOutputs, callback);
        }

        /// <summary>
        /// Any exception from the delete is caught and turned into false, so the callback receives
        /// only a success flag and the error itself is not passed on.
        /// </summary>
        private bool DeleteOutputs(List<Guid> outputUniqueIds)
        {
            try
            {
                _prescriptionClientFactory().DeleteOutputs(outputUniqueIds);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Wraps the raw number in TxNumber before the call; runs synchronously on the caller's
        /// thread.
        /// </summary>
        public GetLastPrescriptionServiceIdentifiersDataContract GetLastPrescriptionServiceIdentifiersByTxNumber(long txNumber)
        {
            return _prescriptionClientFactory().GetLastPrescriptionServiceIdentifiersByTxNumber(new TxNumber(txNumber));
        }

        /// <summary>
        /// Update the outputs and output details statuses.
        /// </summary>
        public void UpdateOutputsStatusAndDetailStatus(UpdateStatusOutputListAndDetailsDataContract dataContract, Action<bool> callback)
        {
            AutomaticDispensersQueueableController.Enqueue(dataContract, UpdateOutputsStatusAndDetailStatus, callback);
        }

        /// <summary>
        /// Reports success as a flag in the same way as DeleteOutputs: true after the service
        /// returns, false for any exception.
        /// </summary>
        private bool UpdateOutputsStatusAndDetailStatus(UpdateStatusOutputListAndDetailsDataContract dataContract)
        {
            try
            {
                _prescriptionClientFactory().UpdateOutputsStatusAndDetailStatus(dataContract);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Search for outputs.
        /// </summary>
        public void SearchOutput(OutputSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<SearchResultOutputDataContract>> callback, bool direct)
        {
            // The direct flag is passed unchanged to the shared SearchController, together with
            // the private worker that performs the service call.
            SearchController.Search(searchCriteria, SearchOutput, callback, direct);
        }

        /// <summary>
        /// Worker for SearchOutput; it makes the same SearchOutput service call as
        /// SearchGroupLoadNextPage, but is reached through the search controller.
        /// </summary>
        private AggregateSearchResultDataContract<SearchResultOutputDataContract> SearchOutput(OutputSearchCriteriaDataContract criteria)
        {
            return _prescriptionClientFactory().SearchOutput(criteria);
        }

        /// <summary>
        /// Get next page when grouping in output search view
        /// </summary>
        public AggregateSearchResultDataContract<SearchResultOutputDataContract> SearchGroupLoadNextPage(OutputSearchCriteriaDataContract criteria)
        {
            return _prescriptionClientFactory().SearchOutput(criteria);
        }
        #endregion

        #region Dashboard
        public void GetDashboardTiles(Action<DashboardTilesDataContract> callback)
        {
            // Index 0 is GetDashboardTiles. The null is cast to object so the generic parameter
            // type can be inferred; the worker takes no input.
            QueueableControllers[0].Enqueue((object)null, GetDashboardTiles, callback);
        }
        /// <summary>
        /// The object parameter exists only to match the queue's worker signature and is not sent
        /// to the service.
        /// </summary>
        private DashboardTilesDataContract GetDashboardTiles(object noParameter)
        {
            return _transactionClientFactory().GetDashboardTiles();
        }

        public void GetRxDataEntryDashboardTileDetails(GetRxDataEntryDashboardTileDetailsRequestDataContract request, Action<RxDataEntryDashboardTileDetailsDataContract> callback)
        {
            // Index 1; CancelGetRxDataEntryDashboardTileDetails acts on the same shared entry.
            QueueableControllers[1].Enqueue(request, GetRxDataEntryDashboardTileDetails, callback);
        }

        public void CancelGetRxDataEntryDashboardTileDetails()
        {
            // Acts on the shared static entry, so it applies to requests queued there by any
            // instance, not only this one.
            QueueableControllers[1].Cancel();
        }

        public void GetWorkOrderPaymentDashboardTileDetails(Guid workOrderUniqueId, Action<WorkOrderDashboardTileDetailsDataContract> callback)
        {
            // Payment, validation and packaging tile details each use their own entry (indexes 2,
            // 3 and 4), so cancelling one kind leaves the other two untouched.
            QueueableControllers[2].Enqueue(workOrderUniqueId, GetWorkOrderPaymentDashboardTileDetails, callback);
        }

        public void CancelGetWorkOrderPaymentDashboardTileDetails()
        {
            QueueableControllers[2].Cancel();
        }

        public void GetWorkOrderValidationDashboardTileDetails(Guid workOrderUniqueId, Action<WorkOrderDashboardTileDetailsDataContract> callback)
        {
            QueueableControllers[3].Enqueue(workOrderUniqueId, GetWorkOrderValidationDashboardTileDetails, callback);
        }

        public void CancelGetWorkOrderValidationDashboardTileDetails()
        {
            QueueableControllers[3].Cancel();
        }

        public void GetWorkOrderPackagingDashboardTileDetails(Guid workOrderUniqueId, Action<WorkOrderDashboardTileDetailsDataContract> callback)
        {
            QueueableControllers[4].Enqueue(workOrderUniqueId, GetWorkOrderPackagingDashboardTileDetails, callback);
        }

        public void CancelGetWorkOrderPackagingDashboardTileDetails()
        {
            QueueableControllers[4].Cancel();
        }

        public void GetWorkOrderRefundableDetails(GetWorkOrderRefundableDetailsRequestDataContract request, Action<IEnumerable<ARDetailDataContract>> callback)
        {
            // Index 9 is GetWorkOrderRefundableDetails; the index is positional, as with the other
            // entries.
            QueueableControllers[9].Enqueue(request, GetWorkOrderRefundableDetails, callback);
        }

        public void CancelGetWorkOrderRefundableDetails()
        {
            QueueableControllers[9].Cancel();
        }

        private RxDataEntryDashboardTileDetailsDataContract GetRxDataEntryDashboardTileDetails(GetRxDataEntryDashboardTileDetailsRequestDataContract request)
        {
            return _transactionClientFactory().GetRxDataEntryDashboardTileDetails(request);
        }

        private WorkOrderDashboardTileDetailsDataContract GetWorkOrderPaymentDashboardTileDetails(Guid workOrderUniqueId)
        {
            return _transactionClientFactory().GetWorkOrderPaymentDashboardTileDetails(workOrderUniqueId);
        }

        private WorkOrderDashboardTileDetailsDataContract GetWorkOrderValidationDashboardTileDetails(Guid workOrderUniqueId)
        {
            return _transactionClientFactory().GetWorkOrderValidationDashboardTileDetails(workOrderUniqueId);
        }

        private WorkOrderDashboardTileDetailsDataContract GetWorkOrderPackagingDashboardTileDetails(Guid workOrderUniqueId)
        {
            return _transactionClientFactory().GetWorkOrderPackagingDashboardTileDetails(workOrderUniqueId);
        }

        private IEnumerable<ARDetailDataContract> GetWorkOrderRefundableDetails(GetWorkOrderRefundableDetailsRequestDataContract request)
        {
            return _transactionClientFactory().GetWorkOrderRefundableDetails(request);
        }

        /// <summary>
        /// This method and the following work-order actions are synchronous: each calls its client
        /// on the caller's thread and lets service exceptions propagate.
        /// </summary>
        public void ChangeTaskItemsStatus(List<ChangeTaskItemStatusDataContract> request)
        {
            var client = _transactionClientFactory();
            client.ChangeTaskItemsStatus(request);
        }

        /// <summary>
        /// Uses the patient service client, not the transaction client, and returns the service's
        /// result directly.
        /// </summary>
        public CreateAndSendARPaymentResultDataContract CreateAndSendARPayment(ARPaymentDataContract request)
        {
            var client = _patientClientFactory();
            return client.CreateAndSendARPayment(request);
        }

        /// <summary>
        /// Sends all event history entries in one batch call rather than one call per entry.
        /// </summary>
        public void EventHistoryCreateBatch(EventsHistoryDataContract[] eventsHistoryDataContract)
        {
            var client = _transactionClientFactory();
            client.EventHistoryCreateBatch(eventsHistoryDataContract);
        }

        public void ProcessWorkOrderValidation(ProcessWorkOrderValidationRequestDataContract request)
        {
            var client = _transactionClientFactory();
            client.ProcessWorkOrderValidation(request);
        }

        public void CloseWorkOrder(Guid workOrderUniqueId)
        {
            var client = _transactionClientFactory();
            client.CloseWorkOrder(workOrderUniqueId);
        }

        #endregion

        #region AddStakeholders

        /// <summary>
        /// Shipping goes through the transaction client, while the two stakeholder methods below
        /// use the prescription client.
        /// </summary>
        public void MarkWorkOrderAsShipped(MarkWorkOrderAsShippedRequestDataContract request)
        {
            var client = _transactionClientFactory();
            client.MarkWorkOrderAsShipped(request);
        }

        public void AddOrUpdateStakeHolders(List<AddOrUpdateStakeHolderDataContract> dc)
        {
            var client = _prescriptionClientFactory();
            client.AddOrUpdateStakeHolders(dc);
        }

        public void ApplyStakeHolderChanges(ApplyStakeHolderChangesDataContract request)
        {
            var client = _prescriptionClientFactory();
            client.ApplyStakeHolderChanges(request);
        }

        #endregion AddStakeholders

        #region RxDataEntry
        /// <summary>
        /// Synchronous update of the work order's blocked status through the transaction client.
        /// </summary>
        public void ChangeWorkOrderBlockedStatus(ChangeWorkOrderBlockedStatusRequestDataContract request)
        {
            var client = _transactionClientFactory();
            client.ChangeWorkOrderBlockedStatus(request);
        }
        #endregion

        #region NewOrderPatientSearch

        public void GetOpenWorkOrders(GetOpenWorkOrdersRequestDataContract request, Action<List<WorkOrderDataContract>> callback)
        {
            // Index 6 is GetOpenWorkOrders; CancelGetOpenWorkOrders targets the same entry.
            QueueableControllers[6].Enqueue(request, GetOpenWorkOrders, callback);
        }

        private List<WorkOrderDataContract> GetOpenWorkOrders(GetOpenWorkOrdersRequestDataContract request)
        {
            return _transactionClientFactory().GetOpenWorkOrders(request);
        }

        public void CancelGetOpenWorkOrders()
        {
            QueueableControllers[6].Cancel();
        }
        #endregion

        #region RxDataEntry

        public void UpdateWorkOrderDetails(UpdateWorkOrderDetailsRequestDataContract request, Action<UpdateWorkOrderDetailsResultDataContract> callback)
        {
            // Index 7 is UpdateWorkOrderDetails. No Cancel counterpart acts on this entry in this
            // class.
            QueueableControllers[7].Enqueue(request, UpdateWorkOrderDetails, callback);
        }

        private UpdateWorkOrderDetailsResultDataContract UpdateWorkOrderDetails(UpdateWorkOrderDetailsRequestDataContract request)
        {
            return _transactionClientFactory().UpdateWorkOrderDetails(request);
        }

        #endregion

        #region AddToInvoice

        /// <summary>
        /// Index 8. The service call returns nothing, so the worker supplies an EmptyDataContract
        /// for the callback to receive on completion.
        /// </summary>
        public void MoveARDetailsToExistingWorkOrder(MoveARDetailsToExistingWorkOrderRequestDataContract request, Action<EmptyDataContract> callback)
        {
            QueueableControllers[8].Enqueue(request, MoveARDetailsToExistingWorkOrder, callback);
        }

        /// <summary>
        /// Returns a new EmptyDataContract only after the service call returns, so reaching the
        /// callback means the move finished without an exception.
        /// </summary>
        private EmptyDataContract MoveARDetailsToExistingWorkOrder(MoveARDetailsToExistingWorkOrderRequestDataContract request)
        {
            _transactionClientFactory().MoveARDetailsToExistingWorkOrder(request);

            return new EmptyDataContract();
        }

        #endregion

        #region Refund

        /// <summary>
        /// Index 10. The callback is a no-op, so the caller gets no completion or result signal for
        /// the refund.
        /// </summary>
        public void RefundWorkOrder(RefundWorkOrderRequestDataContract request)
        {
            QueueableControllers[10].Enqueue(request, RefundWorkOrderInternal, _ => { });
        }

        /// <summary>
        /// Returns null typed as object only to satisfy the worker signature the queue expects.
        /// </summary>
        private object RefundWorkOrderInternal(RefundWorkOrderRequestDataContract request)
        {
            _transactionClientFactory().RefundWorkOrder(request);

            return null;
        }

        #endregion

        #region TaskItemImage

        /// <summary>
        /// Attach and detach are synchronous single calls to the transaction client with the same
        /// images contract.
        /// </summary>
        public void AttachTaskItemImages(TaskItemAttachedImagesDataContract images)
        {
            _transactionClientFactory().AttachTaskItemImages(images);
        }

        public void DetachTaskItemImages(TaskItemAttachedImagesDataContract images)
        {
            _transactionClientFactory().DetachTaskItemImages(images);
        }

        #endregion

        #region GetRxDataEntryTasksByWorkOrder

        /// <summary>
        /// Index 11; CancelGetRxDataEntryTasksByWorkOrder targets the same entry.
        /// </summary>
        public void GetRxDataEntryTasksByWorkOrder(Guid workOrderUniqueId, Action<List<TaskItemDataContract>> callback)
        {
            QueueableControllers[11].Enqueue(workOrderUniqueId, GetRxDataEntryTasksByWorkOrder, callback);
        }
        private List<TaskItemDataContract> GetRxDataEntryTasksByWorkOrder(Guid workOrderUniqueId)
        {
            return _transactionClientFactory().GetRxDataEntryTasksByWorkOrder(workOrderUniqueId);
        }

        public void CancelGetRxDataEntryTasksByWorkOrder()
        {
            QueueableControllers[11].Cancel();
        }

        #endregion

        #region GetUpdatePatientDashboardTileDetails

        public void GetUpdatePatientDashboardTileDetails(GetUpdatePatientDashboardTileDetailsRequestDataContract request, Action<UpdatePatientDashboardTileDetailsDataContract> callback)
        {
            // Index 12; the new-patient variant below uses the separate entry 13, so each can be
            // cancelled without affecting the other.
            QueueableControllers[12].Enqueue(request, GetUpdatePatientDashboardTileDetails, callback);
        }

        private UpdatePatientDashboardTileDetailsDataContract GetUpdatePatientDashboardTileDetails(GetUpdatePatientDashboardTileDetailsRequestDataContract request)
        {
            return _transactionClientFactory().GetUpdatePatientDashboardTileDetails(request);
        }

        public void CancelGetUpdatePatientDashboardTileDetails()
        {
            QueueableControllers[12].Cancel();
        }

        #endregion

        #region GetUpdatePatientDashboardTileDetailsForNewPatient

        public void GetUpdatePatientDashboardTileDetailsForNewPatient(GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract request, Action<UpdatePatientDashboardTileDetailsDataContract> callback)
        {
            // Index 13. It returns the same tile details type as the existing-patient variant, but
            // through a separate service method and request type.
            QueueableControllers[13].Enqueue(request, GetUpdatePatientDashboardTileDetailsForNewPatient, callback);
        }

        private UpdatePatientDashboardTileDetailsDataContract GetUpdatePatientDashboardTileDetailsForNewPatient(GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract request)
        {
            return _transactionClientFactory().GetUpdatePatientDashboardTileDetailsForNewPatient(request);
        }

        public void CancelGetUpdatePatientDashboardTileDetailsForNewPatient()
        {
            QueueableControllers[13].Cancel();
        }

        #endregion

        #region GetUpdateWorkOrderByUniqueId

        public void GetWorkOrderByUniqueId(GetWorkOrderRequestDataContract request, Action<WorkOrderDataContract> callback)
        {
            // Index 14; CancelGetWorkOrderByUniqueId targets the same entry.
            QueueableControllers[14].Enqueue(request, GetWorkOrderByUniqueId, callback);
        }

        private WorkOrderDataContract GetWorkOrderByUniqueId(GetWorkOrderRequestDataContract request)
        {
            return _transactionClientFactory().GetWorkOrderByUniqueId(request);
        }

        public void CancelGetWorkOrderByUniqueId()
        {
            QueueableControllers[14].Cancel();
        }

        #endregion

        #region GetUpdateWorkOrderInformation
        public void GetUpdateWorkOrderInformation(GetUpdateWorkOrderInformationRequestDataContract request, Action<UpdateWorkOrderInformationDataContract> callback)
        {
            // Index 15; CancelGetUpdateWorkOrderInformation targets the same entry.
            QueueableControllers[15].Enqueue(request, GetUpdateWorkOrderInformation, callback);
        }

        private UpdateWorkOrderInformationDataContract GetUpdateWorkOrderInformation(GetUpdateWorkOrderInformationRequestDataContract request)
        {
            return _transactionClientFactory().GetUpdateWorkOrderInformation(request);
        }

        public void CancelGetUpdateWorkOrderInformation()
        {
            QueueableControllers[15].Cancel();
        }

        #endregion

        #region GetRxDataEntryOriginalOrderTasks

        public void GetOriginalOrderTasks(Guid workOrderUniqueId, Action<List<TaskItemDataContract>> callback)
        {
            // Index 16, the last entry in the list; CancelGetOriginalOrderTasks targets the same
            // entry.
            QueueableControllers[16].Enqueue(workOrderUniqueId, GetOriginalOrderTasks, callback);
        }

        private List<TaskItemDataContract> GetOriginalOrderTasks(Guid workOrderUniqueId)
        {
            return _transactionClientFactory().GetOriginalOrderTasks(workOrderUniqueId);
        }

        public void CancelGetOriginalOrderTasks()
        {
            QueueableControllers[16].Cancel();
        }
        #endregion

        #region ChangePrescriptionServiceStatus

        /// <summary>
        /// Synchronous call that asks the transaction service to publish the dashboard tiles
        /// notification; no data is sent.
        /// </summary>
        public void PublishDashboardTilesNotification()
        {
            var client = _transactionClientFactory();
            client.PublishDashboardTilesNotification();
        }
        #endregion
    }
}
