/*
 * Forwards each operation of a pharmacy transaction client to a transaction service resolved from
 * a Unity container, wrapping every argument in a Request object and returning the DataContract of
 * the reply. Each operation first checks that the shared user context is active, and does nothing
 * or returns default when it is not. Before each call, ServiceRepair.AutoRepair receives the
 * service field by reference, and ServiceRepair.Execute then runs the bound operation with the
 * same field, the container and a flag, so either may put a new instance into the field.
 * Operations that return data check the context again after the call, and ResetUserContext closes
 * an open channel and resolves a new one.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Pharmacy.DataContract.AR;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using DataContractBase = Infrastructure.DataContract.DataContractBase;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Serves three interfaces. The client contract is served by the forwarding methods below.
    /// Endpoint access and user-context reset are served by casting whatever service instance the
    /// field holds at that moment.
    /// </summary>
    public class TransactionServiceSimpleClient : ITransactionServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Not readonly because it is passed by ref to ServiceRepair and replaced by
        /// InitializeClient. Every operation reads the field again, so a replacement is picked up
        /// by the next call without further wiring.
        /// </summary>
        private ITransactionService _client;
        /// <summary>
        /// Kept after construction so that InitializeClient, and the ServiceRepair calls that
        /// receive it, can resolve a fresh ITransactionService whenever the current instance is
        /// replaced.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Resolved once and shared by every operation. Its IsActive flag is read live on each
        /// call, so a change of context takes effect on the next check, not only on the next
        /// construction.
        /// </summary>
        private readonly IUserContextSensitive _userContextSensitive;

        public TransactionServiceSimpleClient(IUnityContainer container)
        {
            _container = container;

            // The context object is resolved before the service so that both dependencies are in
            // place by the end of construction. A resolution failure surfaces from this
            // constructor.
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();

            // The field has only just been created at this point, so this branch runs and the
            // service instance exists before any operation can be called.
            if (_client == null)
                InitializeClient();
        }

        /// <summary>
        /// Overwrites the field with whatever the container returns for ITransactionService. The
        /// previous instance is not closed here, so ResetUserContext closes it before calling this.
        /// </summary>
        private void InitializeClient()
        {
            _client = _container.Resolve<ITransactionService>();
        }
        /// <summary>
        /// Both accessors act on the instance held in _client at that moment. The cast throws
        /// InvalidCastException if the resolved service does not implement IEndPointAddress. An
        /// address written here stays on that one instance, so a replacement made by
        /// InitializeClient carries whatever address the container gives it.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get => ((IEndPointAddress)_client).EndPointAddress;
            set => ((IEndPointAddress)_client).EndPointAddress = value;
        }

        /// <summary>
        /// One-way form shared by every void operation: return silently while the context is
        /// inactive, let AutoRepair fix the field, then call Execute with false as the last
        /// argument. Nothing from the reply is read.
        /// </summary>
        public void AttachTaskItemImages(TaskItemAttachedImagesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            // This must run before the next line. The argument _client.AttachTaskItemImages
            // creates a delegate bound to the object the field holds when that argument is
            // evaluated, so repairing first makes the delegate target the repaired instance rather
            // than the old one.
            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            // The last argument is false on every call in this class whose reply is discarded, and
            // true on every call whose reply DataContract is read.
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.AttachTaskItemImages, new Request<TaskItemAttachedImagesDataContract>() { DataContract = request }, false);
        }

        /// <summary>
        /// The whole list goes to the service in one request. An empty or null list is placed in
        /// the request as given, because no check is made here.
        /// </summary>
        public void ChangeTaskItemsStatus(List<ChangeTaskItemStatusDataContract> request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.ChangeTaskItemsStatus, new Request<List<ChangeTaskItemStatusDataContract>>() { DataContract = request }, false);
        }

        /// <summary>
        /// Same one-way form. The request contract is wrapped unchanged, so blocking and unblocking
        /// travel through this single operation.
        /// </summary>
        public void ChangeWorkOrderBlockedStatus(ChangeWorkOrderBlockedStatusRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.ChangeWorkOrderBlockedStatus, new Request<ChangeWorkOrderBlockedStatusRequestDataContract>() { DataContract = request }, false);
        }

        /// <summary>
        /// The work order key travels as a bare Guid inside Request&lt;Guid&gt;, with no wrapper
        /// contract.
        /// </summary>
        public void CloseWorkOrder(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.CloseWorkOrder, new Request<Guid>() { DataContract = request }, false);
        }

        /// <summary>
        /// Returning form shared by every operation with a result. The context is checked before
        /// the call and again after it, so a reply that arrives after the context turned inactive
        /// is dropped.
        /// </summary>
        public ScheduledTransactionCountResultDataContract CountPendingTransactions(ScheduledTransactionSearchParamDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.CountPendingTransactions, new Request<ScheduledTransactionSearchParamDataContract> { DataContract = request }, true);

            // Example: IsActive is true at entry, the context turns inactive while the service is
            // counting, and this check then returns default (null for a reference type) instead of
            // the count that came back.
            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Unlike the other returning operations, this one hands back only the UniqueId of the
        /// reply contract, not the contract itself.
        /// </summary>
        public Guid CreateRxDataEntryTaskItem(CreateRxDataEntryTaskItemRequestDataContract request)
        {
            // On an inactive context the caller receives default(Guid) rather than an exception,
            // both here and after the call.
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.CreateRxDataEntryTaskItem, new Request<CreateRxDataEntryTaskItemRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            // Reads UniqueId from the reply contract, so a reply whose DataContract is null raises
            // NullReferenceException here.
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// The sequence is placed in the request as given and is not enumerated here, so any
        /// deferred query runs only when Execute or the service reads it.
        /// </summary>
        public void Delete(IEnumerable<DataContractBase> request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.Delete, new Request<IEnumerable<DataContractBase>>() { DataContract = request }, false);
        }

        /// <summary>
        /// Uses the same contract type as AttachTaskItemImages; only the bound service operation
        /// differs.
        /// </summary>
        public void DetachTaskItemImages(TaskItemAttachedImagesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.DetachTaskItemImages, new Request<TaskItemAttachedImagesDataContract>() { DataContract = request }, false);
        }

        /// <summary>
        /// The whole array is sent as one batch request rather than one call per event.
        /// </summary>
        public void EventHistoryCreateBatch(EventsHistoryDataContract[] request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.EventHistoryCreateBatch, new Request<EventsHistoryDataContract[]>() { DataContract = request }, false);
        }

        /// <summary>
        /// The reply's DataContract is already a Guid and is returned as is, with no extraction as
        /// in CreateRxDataEntryTaskItem.
        /// </summary>
        public Guid ExtractPatient(ExtractPatientDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.ExtractPatient, new Request<ExtractPatientDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Same Guid-returning form as ExtractPatient, with its own request contract.
        /// </summary>
        public Guid ExtractPharmacyTransactions(ExtractPharmacyDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.ExtractPharmacyTransactions, new Request<ExtractPharmacyDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Takes no argument, so a new EmptyDataContract fills the request wrapper, because the
        /// service operation still expects a Request.
        /// </summary>
        public DashboardTileCountDataContract GetDashboardTileCount()
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetDashboardTileCount, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Same empty-request form as GetDashboardTileCount, with its own reply type.
        /// </summary>
        public DashboardTilesDataContract GetDashboardTiles()
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetDashboardTiles, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// A null return here can come from an inactive context as well as from the reply, so
        /// callers that iterate the list need a null check.
        /// </summary>
        public List<WorkOrderDataContract> GetOpenWorkOrders(GetOpenWorkOrdersRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetOpenWorkOrders, new Request<GetOpenWorkOrdersRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Keyed by a bare Guid, like CloseWorkOrder. The returned list can be null for the same
        /// reasons as in GetOpenWorkOrders.
        /// </summary>
        public List<TaskItemDataContract> GetOriginalOrderTasks(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetOriginalOrderTasks, new Request<Guid> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Takes the same search-parameter contract as CountPendingTransactions and
        /// GetPendingTransactions; the three differ in reply type.
        /// </summary>
        public IEnumerable<ScheduledTransactionDataContract> GetPatientPendingTransactions(ScheduledTransactionSearchParamDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetPatientPendingTransactions, new Request<ScheduledTransactionSearchParamDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Returns search-result contracts rather than the scheduled transactions returned by
        /// GetPatientPendingTransactions.
        /// </summary>
        public IEnumerable<ScheduledTransactionSearchResultDataContract> GetPendingTransactions(ScheduledTransactionSearchParamDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetPendingTransactions, new Request<ScheduledTransactionSearchParamDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Each tile-details operation follows the returning form, so its second context check can
        /// turn a valid reply into default.
        /// </summary>
        public RxDataEntryDashboardTileDetailsDataContract GetRxDataEntryDashboardTileDetails(GetRxDataEntryDashboardTileDetailsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetRxDataEntryDashboardTileDetails, new Request<GetRxDataEntryDashboardTileDetailsRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Keyed by a bare Guid; a null list has the same two possible causes as in
        /// GetOpenWorkOrders.
        /// </summary>
        public List<TaskItemDataContract> GetRxDataEntryTasksByWorkOrder(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetRxDataEntryTasksByWorkOrder, new Request<Guid> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Shares its reply type with GetUpdatePatientDashboardTileDetailsForNewPatient; only the
        /// request contract and the bound operation differ.
        /// </summary>
        public UpdatePatientDashboardTileDetailsDataContract GetUpdatePatientDashboardTileDetails(GetUpdatePatientDashboardTileDetailsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetUpdatePatientDashboardTileDetails, new Request<GetUpdatePatientDashboardTileDetailsRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Same reply type as the method above, reached through a separate service operation with
        /// its own request contract.
        /// </summary>
        public UpdatePatientDashboardTileDetailsDataContract GetUpdatePatientDashboardTileDetailsForNewPatient(GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetUpdatePatientDashboardTileDetailsForNewPatient, new Request<GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Returning form; the request contract is passed through without inspection.
        /// </summary>
        public UpdateWorkOrderInformationDataContract GetUpdateWorkOrderInformation(GetUpdateWorkOrderInformationRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetUpdateWorkOrderInformation, new Request<GetUpdateWorkOrderInformationRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Returns a single work order; GetWorkOrdersByUniqueIds below returns a list through its
        /// own request contract.
        /// </summary>
        public WorkOrderDataContract GetWorkOrderByUniqueId(GetWorkOrderRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetWorkOrderByUniqueId, new Request<GetWorkOrderRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// The packaging, payment and validation tile operations share this Guid argument and reply
        /// type. Only the bound service operation differs.
        /// </summary>
        public WorkOrderDashboardTileDetailsDataContract GetWorkOrderPackagingDashboardTileDetails(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetWorkOrderPackagingDashboardTileDetails, new Request<Guid> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Same shape as GetWorkOrderPackagingDashboardTileDetails, bound to the payment operation.
        /// </summary>
        public WorkOrderDashboardTileDetailsDataContract GetWorkOrderPaymentDashboardTileDetails(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetWorkOrderPaymentDashboardTileDetails, new Request<Guid> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// The reply is a list of AR detail contracts and can be null on an inactive context.
        /// </summary>
        public List<ARDetailDataContract> GetWorkOrderRefundableDetails(GetWorkOrderRefundableDetailsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetWorkOrderRefundableDetails, new Request<GetWorkOrderRefundableDetailsRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Same shape as the packaging and payment tile operations, bound to the validation
        /// operation.
        /// </summary>
        public WorkOrderDashboardTileDetailsDataContract GetWorkOrderValidationDashboardTileDetails(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetWorkOrderValidationDashboardTileDetails, new Request<Guid> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Returning form; the list comes back as the service sent it or as default.
        /// </summary>
        public List<WorkOrderDataContract> GetWorkOrdersByUniqueIds(GetWorkOrdersRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.GetWorkOrdersByUniqueIds, new Request<GetWorkOrdersRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Parameterless like the dashboard calls, so an EmptyDataContract fills the request.
        /// </summary>
        public ExtractSalesSummaryDataContract LoadExtraSalesSummaryParameters()
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.LoadExtraSalesSummaryParameters, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// One-way: the caller gets no confirmation back, and an inactive context makes the call a
        /// silent no-op.
        /// </summary>
        public void MarkWorkOrderAsShipped(MarkWorkOrderAsShippedRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.MarkWorkOrderAsShipped, new Request<MarkWorkOrderAsShippedRequestDataContract>() { DataContract = request }, false);
        }

        /// <summary>
        /// One-way form; the request contract is sent unchanged.
        /// </summary>
        public void MoveARDetailsToExistingWorkOrder(MoveARDetailsToExistingWorkOrderRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.MoveARDetailsToExistingWorkOrder, new Request<MoveARDetailsToExistingWorkOrderRequestDataContract>() { DataContract = request }, false);
        }

        /// <summary>
        /// One-way form; any reply from the service is not read.
        /// </summary>
        public void ProcessWorkOrderValidation(ProcessWorkOrderValidationRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.ProcessWorkOrderValidation, new Request<ProcessWorkOrderValidationRequestDataContract>() { DataContract = request }, false);
        }

        /// <summary>
        /// One-way and parameterless. The empty contract wraps nothing, and the flag is false as on
        /// every void call.
        /// </summary>
        public void PublishDashboardTilesNotification()
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.PublishDashboardTilesNotification, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, false);
        }

        /// <summary>
        /// One-way form; no refund result is returned to the caller.
        /// </summary>
        public void RefundWorkOrder(RefundWorkOrderRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.RefundWorkOrder, new Request<RefundWorkOrderRequestDataContract>() { DataContract = request }, false);
        }

        /// <summary>
        /// Returns a collection contract rather than a bare list, so an empty search and an
        /// inactive context can be told apart by null.
        /// </summary>
        public TaskItemCollectionDataContract SearchPharmacyLinkTasks(SearchPharmacyLinkTasksRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.SearchPharmacyLinkTasks, new Request<SearchPharmacyLinkTasksRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Returns the sequence from the reply, not the input. On an inactive context the caller
        /// gets default rather than its own input back.
        /// </summary>
        public IEnumerable<ScheduledTransactionDataContract> SetPendingTransactionsContext(IEnumerable<ScheduledTransactionDataContract> request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.SetPendingTransactionsContext, new Request<IEnumerable<ScheduledTransactionDataContract>> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Returns the result contract from the reply, or default when the context is inactive
        /// before or after the call.
        /// </summary>
        public UpdateWorkOrderDetailsResultDataContract UpdateWorkOrderDetails(UpdateWorkOrderDetailsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ITransactionService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITransactionService>.Execute(ref _client, _container, _client.UpdateWorkOrderDetails, new Request<UpdateWorkOrderDetailsRequestDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Acts only on a channel in the Opened state. In any other state the current instance is
        /// left in place, and the next operation still passes it through AutoRepair first.
        /// </summary>
        public void ResetUserContext()
        {
            // The null test keeps State from being read on a missing instance. The cast throws
            // InvalidCastException if the resolved service is not a communication object.
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();

                // Runs only after Close returns. If Close throws, for example on a timeout, the
                // closed-or-failed instance stays in the field.
                InitializeClient();
            }
        }
    }
}
