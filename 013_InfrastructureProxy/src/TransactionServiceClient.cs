/*
 * Exposes the transaction service operations through the ITransactionService interface by
 * forwarding each call to a channel supplied by the CredentialChannel base class. Every public
 * operation follows one path. The matching method of the typed Channel is cast to an
 * ExecuteServiceCallDelegate carrying that operation's request and response types. That delegate
 * and the caller's request are then handed to the inherited Execute method, and its result is
 * returned untouched. No operation here inspects or alters the request or response, and the class
 * declares no fields, so any state lives in the base.
 */
namespace Infrastructure.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    using Infrastructure.Common.Service;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.EventsHistory;
    using Infrastructure.DataContract.ExternalSystem;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;

    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Transaction;
    using Pharmacy.DataContract.TaskItem;
    using Pharmacy.DataContract.AR;

    using ServiceCallManagerFactory = System.Func<Infrastructure.Common.Interfaces.IServiceCallManager>;
    using Infrastructure.DataContract;
    using Infrastructure.Common.Interfaces;

    /// <summary>
    /// The base CredentialChannel is typed to ITransactionServiceClientChannel, so Channel exposes
    /// methods with the same names that each operation below binds to. IEndPointAddress is
    /// satisfied only by the EndPointAddress property. The class has no access modifier and so is
    /// internal; code outside this assembly can't name it and holds it through an interface or a
    /// base type.
    /// </summary>
    class TransactionServiceClient : CredentialChannel<ITransactionServiceClientChannel>, IEndPointAddress, ITransactionService
    {
        /// <summary>
        /// Adds nothing of its own: the factory and the credential provider go straight to the
        /// CredentialChannel constructor, and any use of them happens there. The alias at the top
        /// makes ServiceCallManagerFactory a Func of IServiceCallManager, so the base receives a
        /// way to create managers rather than one fixed manager instance.
        /// </summary>
        public TransactionServiceClient(ServiceCallManagerFactory serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        /// <summary>
        /// Passes straight through to Endpoint.Address on the base with no validation or caching of
        /// its own; no other member of this class reads or writes the address.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get { return this.Endpoint.Address; }
            set { this.Endpoint.Address = value; }
        }

        #region AttachTaskItemImages
        /// <summary>
        /// The payload type is EmptyDataContract, so the caller gets nothing back beyond what the
        /// Response wrapper itself carries. DetachTaskItemImages takes the same
        /// TaskItemAttachedImagesDataContract, so one contract type describes both attaching and
        /// detaching.
        /// </summary>
        public Response<EmptyDataContract> AttachTaskItemImages(Request<TaskItemAttachedImagesDataContract> request)
        {
            return this.Execute((ExecuteServiceCallDelegate<Request<TaskItemAttachedImagesDataContract>, Response<EmptyDataContract>>)this.Channel.AttachTaskItemImages, request);
        }
        #endregion AttachTaskItemImages

        #region ChangeTaskItemsStatus
        /// <summary>
        /// Changes task status in parallel
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<EmptyDataContract> ChangeTaskItemsStatus(Request<List<ChangeTaskItemStatusDataContract>> request)
        {
            // The cast names the request and response types the channel method must be compatible
            // with; if ITransactionServiceClientChannel.ChangeTaskItemsStatus changes signature,
            // this line stops compiling instead of failing at run time. The whole list travels in
            // one request through a single Execute call; nothing in this client splits, orders or
            // runs the items separately.
            return this.Execute((ExecuteServiceCallDelegate<Request<List<ChangeTaskItemStatusDataContract>>, Response<EmptyDataContract>>)this.Channel.ChangeTaskItemsStatus, request);
        }
        #endregion ChangeTaskItemsStatus

        #region ChangeWorkOrderBlockedStatus
       /// <summary>
        /// Changes blocked status of a work order
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<EmptyDataContract> ChangeWorkOrderBlockedStatus(Request<ChangeWorkOrderBlockedStatusRequestDataContract> request)
        {
            // Forwards the blocked-status change unchanged; which work order and which status are
            // decided entirely by the request contract, and the reply carries no payload.
            return this.Execute((ExecuteServiceCallDelegate<Request<ChangeWorkOrderBlockedStatusRequestDataContract>, Response<EmptyDataContract>>)this.Channel.ChangeWorkOrderBlockedStatus, request);
        }
        #endregion ChangeWorkOrderBlockedStatus

        #region CloseWorkOrder
        /// <summary>
        /// Closes the open work order.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Response<EmptyDataContract> CloseWorkOrder(Request<Guid> request)
        {
            // The request carries only a Guid; nothing here checks its value, so Guid.Empty would
            // be sent to the channel as is.
            return this.Execute((ExecuteServiceCallDelegate<Request<Guid>, Response<EmptyDataContract>>)this.Channel.CloseWorkOrder, request);
        }
        #endregion CloseWorkOrder

        #region CountPendingTransactions
        /// <summary>
        /// Counts the pending transactions.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Response<ScheduledTransactionCountResultDataContract> CountPendingTransactions(Request<ScheduledTransactionSearchParamDataContract> request)
        {
            // Uses the same ScheduledTransactionSearchParamDataContract as GetPendingTransactions
            // and GetPatientPendingTransactions, so one search parameter object can drive both a
            // count and a fetch; the count comes back wrapped in
            // ScheduledTransactionCountResultDataContract rather than as a bare number.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<ScheduledTransactionSearchParamDataContract>
                                    , Response<ScheduledTransactionCountResultDataContract>
                                    >)this.Channel.CountPendingTransactions
                                , request);
        }
        #endregion CountPendingTransactions

        #region CreateRxDataEntryTaskItem
        /// <summary>
        /// The response is typed to DataContractBase, so to reach members of whatever concrete
        /// contract the service returns, the caller has to cast the payload.
        /// </summary>
        public Response<DataContractBase> CreateRxDataEntryTaskItem(Request<CreateRxDataEntryTaskItemRequestDataContract> request)
        {
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<CreateRxDataEntryTaskItemRequestDataContract>
                                    , Response<DataContractBase>
                                    >)this.Channel.CreateRxDataEntryTaskItem
                                , request);
        }
        #endregion CreateRxDataEntryTaskItem

        #region Delete
        /// <summary>
        /// Takes an IEnumerable of DataContractBase, so items of different concrete contract types
        /// can be sent together in one request through one Execute call. The sequence is placed in
        /// the request as given; this client neither enumerates nor filters it.
        /// </summary>
        public Response<EmptyDataContract> Delete(Request<IEnumerable<DataContractBase>> request)
        {
            return this.Execute((ExecuteServiceCallDelegate<Request<IEnumerable<DataContractBase>>, Response<EmptyDataContract>>)this.Channel.Delete, request);
        }
        #endregion Delete

        #region DetachTaskItemImages
        /// <summary>
        /// Mirror of AttachTaskItemImages, with the same request contract bound to the
        /// DetachTaskItemImages channel operation; keep the two casts in step if that contract type
        /// changes.
        /// </summary>
        public Response<EmptyDataContract> DetachTaskItemImages(Request<TaskItemAttachedImagesDataContract> request)
        {
            return this.Execute((ExecuteServiceCallDelegate<Request<TaskItemAttachedImagesDataContract>, Response<EmptyDataContract>>)this.Channel.DetachTaskItemImages, request);
        }
        #endregion DetachTaskItemImages

        #region EventHistoryCreateBatch
        /// <summary>
        /// Takes an array of EventsHistoryDataContract, so the batch has a fixed length when handed
        /// over; every entry goes in one request through one Execute call.
        /// </summary>
        public Response<EmptyDataContract> EventHistoryCreateBatch(Request<EventsHistoryDataContract[]> request)
        {
            return this.Execute((ExecuteServiceCallDelegate<Request<EventsHistoryDataContract[]>, Response<EmptyDataContract>>)this.Channel.EventHistoryCreateBatch, request);
        }
        #endregion EventHistoryCreateBatch

        #region ExtractPatient
        /// <summary>
        /// Submit a job to extract Patient masterfile
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<Guid> ExtractPatient(Request<ExtractPatientDataContract> request)
        {
            // The response payload is a Guid rather than patient data, so callers get only an
            // identifier back from this call and need some other call to obtain any extracted
            // content.
            return this.Execute((ExecuteServiceCallDelegate<Request<ExtractPatientDataContract>, Response<Guid>>)this.Channel.ExtractPatient, request);
        }
        #endregion ExtractPatient

        #region ExtractPharmacyTransactions
        /// <summary>
        /// Same shape as ExtractPatient, a request contract in and a Guid out, but with
        /// ExtractPharmacyDataContract as the request type and the ExtractPharmacyTransactions
        /// channel operation.
        /// </summary>
        public Response<Guid> ExtractPharmacyTransactions(Request<ExtractPharmacyDataContract> request)
        {
            return this.Execute((ExecuteServiceCallDelegate<
                Request<ExtractPharmacyDataContract>, Response<Guid>>)this.Channel.ExtractPharmacyTransactions, request);
        }
        #endregion ExtractPharmacyTransactions

        #region GetDashboardTileCount
        /// <summary>
        /// Get counts for the Dashboard Tiles
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<DashboardTileCountDataContract> GetDashboardTileCount(Request<EmptyDataContract> request)
        {
            // Request of EmptyDataContract means the call has no parameters of its own, so
            // whatever the Request wrapper carries is the only input. GetDashboardTiles takes the
            // same empty request but binds a different channel operation and returns the tiles
            // contract instead of the count contract.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<EmptyDataContract>
                                    , Response<DashboardTileCountDataContract>
                                    >)this.Channel.GetDashboardTileCount
                                , request);
        }
        #endregion GetDashboardTileCount

        #region GetDashboardTiles
        /// <summary>
        /// Gets the dashboard tiles.
        /// </summary>
        /// <param name="request">The dashboard tiles request.</param>
        /// <returns></returns>
        public Response<DashboardTilesDataContract> GetDashboardTiles(Request<EmptyDataContract> request)
        {
            // Shares its request type with GetDashboardTileCount; only the method group in the
            // cast and the response type DashboardTilesDataContract tell the two apart.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<EmptyDataContract>
                                    , Response<DashboardTilesDataContract>
                                    >)this.Channel.GetDashboardTiles
                                , request);
        }
        #endregion GetDashboardTiles

        #region GetOpenWorkOrders
        /// <summary>
        /// Gets the open work orders.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Response<List<WorkOrderDataContract>> GetOpenWorkOrders(Request<GetOpenWorkOrdersRequestDataContract> request)
        {
            // Returns a List of WorkOrderDataContract, the same element type that
            // GetWorkOrdersByUniqueIds returns and the single result of GetWorkOrderByUniqueId, so
            // results from these three calls can be handled by the same code.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<GetOpenWorkOrdersRequestDataContract>
                                    , Response<List<WorkOrderDataContract>>
                                    >)this.Channel.GetOpenWorkOrders
                                , request);
        }
        #endregion GetOpenWorkOrders

        #region GetOriginalOrderTasks
        /// <summary>
        /// Get the original tasks for a work order
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<List<TaskItemDataContract>> GetOriginalOrderTasks(Request<Guid> request)
        {
            // Takes only a work order Guid and returns a List of TaskItemDataContract, exactly the
            // types of GetRxDataEntryTasksByWorkOrder. The two differ only in the channel
            // operation named in the cast, so pointing this cast at the other method group would
            // still compile and would call the wrong operation.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<Guid>
                                    , Response<List<TaskItemDataContract>>
                                    >)this.Channel.GetOriginalOrderTasks
                                , request);
        }
        #endregion GetOriginalOrderTasks

        #region GetPatientPendingTransactions
        /// <summary>
        /// Gets the pending transactions.
        /// </summary>
        /// <param name="request">The Request.</param>
        /// <returns></returns>
        public Response<IEnumerable<ScheduledTransactionDataContract>> GetPatientPendingTransactions(Request<ScheduledTransactionSearchParamDataContract> request)
        {
            // Returns full ScheduledTransactionDataContract items, whereas GetPendingTransactions,
            // given the same search parameters, returns
            // ScheduledTransactionSearchResultDataContract items. The result type here matches the
            // input of SetPendingTransactionsContext, so this sequence can be passed straight to
            // it.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<ScheduledTransactionSearchParamDataContract>
                                    , Response<IEnumerable<ScheduledTransactionDataContract>>
                                    >)this.Channel.GetPatientPendingTransactions
                                , request);
        }
        #endregion GetPatientPendingTransactions

        #region GetPendingTransactions
        /// <summary>
        /// Gets the pending transactions.
        /// </summary>
        /// <param name="request">The Request.</param>
        /// <returns></returns>
        public Response<IEnumerable<ScheduledTransactionSearchResultDataContract>> GetPendingTransactions(Request<ScheduledTransactionSearchParamDataContract> request)
        {
            // The result is typed as IEnumerable rather than List, so callers get no count or
            // indexer without enumerating or copying it themselves.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<ScheduledTransactionSearchParamDataContract>
                                    , Response<IEnumerable<ScheduledTransactionSearchResultDataContract>>
                                    >)this.Channel.GetPendingTransactions
                                , request);
        }
        #endregion GetPendingTransactions

        #region GetRxDataEntryDashboardTileDetails
        /// <summary>
        /// Gets the rx data entry dashboard tile details.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Response<RxDataEntryDashboardTileDetailsDataContract> GetRxDataEntryDashboardTileDetails(Request<GetRxDataEntryDashboardTileDetailsRequestDataContract> request)
        {
            // Unlike the work-order tile-detail calls that take a bare Guid, this one takes a
            // dedicated request contract and returns RxDataEntryDashboardTileDetailsDataContract.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<GetRxDataEntryDashboardTileDetailsRequestDataContract>
                                    , Response<RxDataEntryDashboardTileDetailsDataContract>
                                    >)this.Channel.GetRxDataEntryDashboardTileDetails
                                , request);
        }
        #endregion GetRxDataEntryDashboardTileDetails

        #region GetRxDataEntryTasksByWorkOrder
        /// <summary>
        /// Gets the rx data entry tasks by work order.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Response<List<TaskItemDataContract>> GetRxDataEntryTasksByWorkOrder(Request<Guid> request)
        {
            // Has the same request and response types as GetOriginalOrderTasks; only the method
            // group in the cast decides which operation runs.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<Guid>
                                    , Response<List<TaskItemDataContract>>
                                    >)this.Channel.GetRxDataEntryTasksByWorkOrder
                                , request);
        }
        #endregion GetRxDataEntryTasksByWorkOrder

        #region GetUpdatePatientDashboardTileDetails
        /// <summary>
        /// Returns UpdatePatientDashboardTileDetailsDataContract, the same response type as
        /// GetUpdatePatientDashboardTileDetailsForNewPatient; the two differ in their request
        /// contracts and channel operations.
        /// </summary>
        public Response<UpdatePatientDashboardTileDetailsDataContract> GetUpdatePatientDashboardTileDetails(Request<GetUpdatePatientDashboardTileDetailsRequestDataContract> request)
        {
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<GetUpdatePatientDashboardTileDetailsRequestDataContract>
                                    , Response<UpdatePatientDashboardTileDetailsDataContract>
                                    >)this.Channel.GetUpdatePatientDashboardTileDetails
                                , request);
        }
        #endregion GetUpdatePatientDashboardTileDetails

        #region GetUpdatePatientDashboardTileDetailsForNewPatient
        /// <summary>
        /// Variant of the call above with its own ForNewPatient request contract; because the
        /// response type is shared, one handler can process either reply.
        /// </summary>
        public Response<UpdatePatientDashboardTileDetailsDataContract> GetUpdatePatientDashboardTileDetailsForNewPatient(Request<GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract> request)
        {
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract>
                                    , Response<UpdatePatientDashboardTileDetailsDataContract>
                                    >)this.Channel.GetUpdatePatientDashboardTileDetailsForNewPatient
                                , request);
        }
        #endregion  GetUpdatePatientDashboardTileDetailsForNewPatient

        #region GetUpdateWorkOrderInformation
        /// <summary>
        /// Gets data required to update work order information
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<UpdateWorkOrderInformationDataContract> GetUpdateWorkOrderInformation(Request<GetUpdateWorkOrderInformationRequestDataContract> request)
        {
            // Returns UpdateWorkOrderInformationDataContract for the given request contract;
            // nothing here caches the result, so each call goes through Execute afresh.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<GetUpdateWorkOrderInformationRequestDataContract>
                                    , Response<UpdateWorkOrderInformationDataContract>
                                    >)this.Channel.GetUpdateWorkOrderInformation
                                , request);
        }
        #endregion GetUpdateWorkOrderInformation

        #region GetWorkOrderByUniqueId
        /// <summary>
        /// Gets a work order by the selected unique identifier.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Response<WorkOrderDataContract> GetWorkOrderByUniqueId(Request<GetWorkOrderRequestDataContract> request)
        {
            // Takes a request contract rather than a bare Guid, unlike CloseWorkOrder, and returns
            // a single WorkOrderDataContract; GetWorkOrdersByUniqueIds is the plural form with its
            // own request type.
            return this.Execute((ExecuteServiceCallDelegate<
                                      Request<GetWorkOrderRequestDataContract>
                                    , Response<WorkOrderDataContract>
                                    >)this.Channel.GetWorkOrderByUniqueId
                                , request);
        }
        #endregion GetWorkOrderByUniqueId

        #region GetWorkOrderPackagingDashboardTileDetails
        /// <summary>
        /// Packaging, payment and validation tile details all take a work order Guid and return
        /// WorkOrderDashboardTileDetailsDataContract. Because their delegate types are identical,
        /// the method group in each cast is the only thing that picks the right channel operation.
        /// </summary>
        public Response<WorkOrderDashboardTileDetailsDataContract> GetWorkOrderPackagingDashboardTileDetails(Request<Guid> request)
        {
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<Guid>
                                    , Response<WorkOrderDashboardTileDetailsDataContract>
                                    >)this.Channel.GetWorkOrderPackagingDashboardTileDetails
                                , request);
        }
        #endregion GetWorkOrderPackagingDashboardTileDetails

        #region GetWorkOrderPaymentDashboardTileDetails
        /// <summary>
        /// Get Payment Dashboard Details for selected work order id.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Response<WorkOrderDashboardTileDetailsDataContract> GetWorkOrderPaymentDashboardTileDetails(Request<Guid> request)
        {
            // Same request and response types as the packaging and validation calls; here the
            // payment channel operation is the one bound to the delegate.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<Guid>,
                                    Response<WorkOrderDashboardTileDetailsDataContract>>)this.Channel.GetWorkOrderPaymentDashboardTileDetails,
                                request);
        }
        #endregion GetWorkOrderPaymentDashboardTileDetails
        #region GetWorkOrderRefundableDetails
        /// <summary>
        /// Written without this. before Execute and Channel; with no local or parameter of those
        /// names in scope, C# resolves them to the same inherited members, so it behaves like the
        /// other methods. Returns a List of ARDetailDataContract.
        /// </summary>
        public Response<List<ARDetailDataContract>> GetWorkOrderRefundableDetails(Request<GetWorkOrderRefundableDetailsRequestDataContract> request)
        {
            return Execute((ExecuteServiceCallDelegate<
                Request<GetWorkOrderRefundableDetailsRequestDataContract>, Response<List<ARDetailDataContract>>
                >)Channel.GetWorkOrderRefundableDetails, request);
        }
        #endregion GetWorkOrderRefundableDetails
        #region GetWorkOrderValidationDashboardTileDetails
        public Response<WorkOrderDashboardTileDetailsDataContract> GetWorkOrderValidationDashboardTileDetails(Request<Guid> request)
        {
            // Third of the Guid-keyed tile-detail calls; the Guid is forwarded to the validation
            // operation without any check.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<Guid>
                                    , Response<WorkOrderDashboardTileDetailsDataContract>
                                    >)this.Channel.GetWorkOrderValidationDashboardTileDetails
                                , request);
        }
        #endregion GetWorkOrderValidationDashboardTileDetails
        #region GetWorkOrdersByUniqueIds
        /// <summary>
        /// Get work orders details for a specified set of work order ids.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<List<WorkOrderDataContract>> GetWorkOrdersByUniqueIds(Request<GetWorkOrdersRequestDataContract> request)
        {
            // Sends the whole set of identifiers in one request through one Execute call. The
            // order and count of the returned work orders are whatever the service returns, and
            // nothing here maps them back to the requested ids.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<GetWorkOrdersRequestDataContract>
                                    , Response<List<WorkOrderDataContract>>
                                    >)this.Channel.GetWorkOrdersByUniqueIds
                                , request);
        }
        #endregion

        #region LoadExtraSalesSummaryParameters
        /// <summary>
        /// Loads the extra sales summary parameters.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Response<ExtractSalesSummaryDataContract> LoadExtraSalesSummaryParameters(Request<EmptyDataContract> request)
        {
            // Takes no parameters beyond the Request wrapper and returns an
            // ExtractSalesSummaryDataContract from the channel operation of the same method name.
            return this.Execute((ExecuteServiceCallDelegate<
                        Request<EmptyDataContract>, Response<ExtractSalesSummaryDataContract>
                        >)this.Channel.LoadExtraSalesSummaryParameters, request);
        }
        #endregion LoadExtraSalesSummaryParameters

        #region MarkWorkOrderAsShipped
        public Response<EmptyDataContract> MarkWorkOrderAsShipped(Request<MarkWorkOrderAsShippedRequestDataContract> request)
        {
            // Like CloseWorkOrder and RefundWorkOrder, it returns an EmptyDataContract payload, so
            // the caller gets no updated work order back and must read it again to see its new
            // state.
            return this.Execute((ExecuteServiceCallDelegate<
                        Request<MarkWorkOrderAsShippedRequestDataContract>, Response<EmptyDataContract>
                        >)this.Channel.MarkWorkOrderAsShipped, request);
        }
        #endregion MarkWorkOrderAsShipped

        #region MoveARDetailsToExistingWorkOrder
        public Response<EmptyDataContract> MoveARDetailsToExistingWorkOrder(Request<MoveARDetailsToExistingWorkOrderRequestDataContract> request)
        {
            // The AR details to move and the target work order are both defined inside the request
            // contract; the client passes it through in a single call.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<MoveARDetailsToExistingWorkOrderRequestDataContract>
                                    , Response<EmptyDataContract>
                                    >)this.Channel.MoveARDetailsToExistingWorkOrder
                                , request);
        }
        #endregion MoveARDetailsToExistingWorkOrder

        #region ProcessWorkOrderValidation
        
        /// <summary>
        /// Take validation action on the work order.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<EmptyDataContract> ProcessWorkOrderValidation(Request<ProcessWorkOrderValidationRequestDataContract> request)
        {
            // Uses a dedicated request contract and returns no data, so seeing the work order's
            // state afterwards needs a separate read such as GetWorkOrderByUniqueId.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<ProcessWorkOrderValidationRequestDataContract>
                                    , Response<EmptyDataContract>
                                    >)this.Channel.ProcessWorkOrderValidation
                                , request);
        }

        #endregion ProcessWorkOrderValidation

        #region PublishDashboardTilesNotification
        /// <summary>
        /// Invoke Publish Dashboard tile notifcation.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<EmptyDataContract> PublishDashboardTilesNotification(Request<EmptyDataContract> request)
        {
            // Both request and response are EmptyDataContract, making this the only operation here
            // with nothing going in or out beyond the Request and Response wrappers.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<EmptyDataContract>
                                    , Response<EmptyDataContract>
                                    >)this.Channel.PublishDashboardTilesNotification
                                , request);
        }
        #endregion PublishDashboardTilesNotification

        #region RefundWorkOrder
        public Response<EmptyDataContract> RefundWorkOrder(Request<RefundWorkOrderRequestDataContract> request)
        {
            // Sends the refund request contract as is through Execute and returns an empty
            // payload.
            return this.Execute((ExecuteServiceCallDelegate<
                        Request<RefundWorkOrderRequestDataContract>, Response<EmptyDataContract>
                        >)this.Channel.RefundWorkOrder, request);
        }
        #endregion RefundWorkOrder

        #region SearchPharmacyLinkTasks
        /// <summary>
        /// Searches the pharmacy link tasks.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Response<TaskItemCollectionDataContract> SearchPharmacyLinkTasks(Request<SearchPharmacyLinkTasksRequestDataContract> request)
        {
            // Returns a TaskItemCollectionDataContract rather than the List of
            // TaskItemDataContract that the work-order task calls return, so results from the two
            // kinds of call need different handling.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<SearchPharmacyLinkTasksRequestDataContract>, 
                                    Response<TaskItemCollectionDataContract>
                                    >)this.Channel.SearchPharmacyLinkTasks
                                , request);
        }
        #endregion SearchPharmacyLinkTasks

        #region SetPendingTransactionsContext
        /// <summary>
        /// Sets the pending transactions context.
        /// </summary>
        /// <param name="request">The request list of ScheduledTransactionDataContract .</param>
        /// <returns></returns>
        public Response<IEnumerable<ScheduledTransactionDataContract>> SetPendingTransactionsContext(Request<IEnumerable<ScheduledTransactionDataContract>> request)
        {
            // Input and output are both an IEnumerable of ScheduledTransactionDataContract. The
            // caller receives a sequence of the same type back, which may differ from the one
            // sent, and nothing here merges the two.
            return this.Execute((ExecuteServiceCallDelegate<
                                    Request<IEnumerable<ScheduledTransactionDataContract>>
                                    , Response<IEnumerable<ScheduledTransactionDataContract>>
                                    >)this.Channel.SetPendingTransactionsContext
                                , request);
        }
        #endregion SetPendingTransactionsContext

        #region UpdateWorkOrderDetails
        /// <summary>
        /// Updates the work order details.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Response<UpdateWorkOrderDetailsResultDataContract> UpdateWorkOrderDetails(Request<UpdateWorkOrderDetailsRequestDataContract> request)
        {
            // Unlike CloseWorkOrder, RefundWorkOrder and MarkWorkOrderAsShipped, this write call
            // returns a result contract, UpdateWorkOrderDetailsResultDataContract, instead of an
            // EmptyDataContract payload.
            return this.Execute((ExecuteServiceCallDelegate<
                                      Request<UpdateWorkOrderDetailsRequestDataContract>
                                    , Response<UpdateWorkOrderDetailsResultDataContract>
                                    >)this.Channel.UpdateWorkOrderDetails
                                , request);
        }
        #endregion UpdateWorkOrderDetails
    }
}
