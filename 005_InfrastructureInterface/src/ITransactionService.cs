using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Infrastructure.Interface
{
  /// <summary>
  /// Many operations here take a bare Guid or a List, so the DataContractSerializer must be able to
  /// handle those generic request shapes.
  /// </summary>
  [ServiceContract(Namespace = "http://www.pharmacontracts.example/DataContracts/2005/10/")]
  [BindingAttribute(BindingAttribute.BindingType.CyvivexServiceBinding)]
  public interface ITransactionService : IRequestResponseService
  {
    /// <summary>
    /// Delete scheduled transaction
    /// </summary>
    /// <param name="request">list of scheduled transaction id</param>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> Delete(Request<IEnumerable<DataContractBase>> request);

    /// <summary>
    /// Search pending transactions
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<IEnumerable<ScheduledTransactionSearchResultDataContract>> GetPendingTransactions(Request<ScheduledTransactionSearchParamDataContract> request);

    /// <summary>
    /// Set the context data of a pending transactions
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<IEnumerable<ScheduledTransactionDataContract>> SetPendingTransactionsContext(Request<IEnumerable<ScheduledTransactionDataContract>> request);

    /// <summary>
    /// Get pending transactions of a patient in a dataContract
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<IEnumerable<ScheduledTransactionDataContract>> GetPatientPendingTransactions(Request<ScheduledTransactionSearchParamDataContract> request);

    /// <summary>
    /// Count pending transactions of a patient in a dataContract
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<ScheduledTransactionCountResultDataContract> CountPendingTransactions(Request<ScheduledTransactionSearchParamDataContract> scheduledTransactionSearchParam);

    /// <summary>
    /// Extract pharmacy and transactions into tenant
    /// </summary>
    /// <returns>Guid integrationLogUniqueId</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<Guid> ExtractPharmacyTransactions(Request<ExtractPharmacyDataContract> extractPharmacyTransactionsDataContract);

    /// <summary>
    /// Extract patients into tenant
    /// </summary>
    /// <returns>Guid integrationLogUniqueId</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<Guid> ExtractPatient(Request<ExtractPatientDataContract> extractPatientDataContract);

    /// <summary>
    /// This method fetch additional parameters required in ExtractSalesSummary screen
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<ExtractSalesSummaryDataContract> LoadExtraSalesSummaryParameters(Request<EmptyDataContract> empty);

    /// <summary>
    /// This method responsible to fetch dashboard tiles details
    /// </summary>
    /// <param name="empty">Empty DataContract</param>
    /// <returns>DashboardTilesDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<DashboardTilesDataContract> GetDashboardTiles(Request<EmptyDataContract> empty);

    /// <summary>
    /// This method responsible to fetch dashboard tiles counts(Only count)
    /// </summary>
    /// <param name="empty">Empty DataContract</param>
    /// <returns>DashboardTileCountDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<DashboardTileCountDataContract> GetDashboardTileCount(Request<EmptyDataContract> empty);

    /// <summary>
    /// This method responsible to fetch the WorkOrder by WorkOrder uniqueId
    /// </summary>
    /// <param name="request">GetWorkOrderRequestDataContract</param>
    /// <returns>WorkOrderDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<WorkOrderDataContract> GetWorkOrderByUniqueId(Request<GetWorkOrderRequestDataContract> request);

    /// <summary>
    /// This method responsible to fetch the WorkOrder list by WorkOrder uniqueId
    /// </summary>
    /// <param name="request">GetWorkOrdersRequestDataContract</param>
    /// <returns>WorkOrderDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<List<WorkOrderDataContract>> GetWorkOrdersByUniqueIds(Request<GetWorkOrdersRequestDataContract> request);

    /// <summary>
    /// This method responsible to fetch all dashboard Rx tiles details by status and extracted flag
    /// </summary>
    /// <param name="request">GetRxDataEntryDashboardTileDetailsRequestDataContract</param>
    /// <returns>RxDataEntryDashboardTileDetailsDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<RxDataEntryDashboardTileDetailsDataContract> GetRxDataEntryDashboardTileDetails(Request<GetRxDataEntryDashboardTileDetailsRequestDataContract> request);

    /// <summary>
    /// This method responsible to fetch the WorkOrder tiles(Payment) details
    /// </summary>
    /// <param name="request">GUID</param>
    /// <returns>WorkOrderDashboardTileDetailsDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<WorkOrderDashboardTileDetailsDataContract> GetWorkOrderPaymentDashboardTileDetails(Request<Guid> request);

    /// <summary>
    /// This method responsible to fetch the WorkOrder tiles(Validation) details
    /// </summary>
    /// <param name="request">GUID</param>
    /// <returns>WorkOrderDashboardTileDetailsDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<WorkOrderDashboardTileDetailsDataContract> GetWorkOrderValidationDashboardTileDetails(Request<Guid> request);

    /// <summary>
    /// This method responsible to fetch the WorkOrder tiles(Packaging) details
    /// </summary>
    /// <param name="request">GUID</param>
    /// <returns>WorkOrderDashboardTileDetailsDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<WorkOrderDashboardTileDetailsDataContract> GetWorkOrderPackagingDashboardTileDetails(Request<Guid> request);

    /// <summary>
    /// This method conainta operation contracat to fetch all refundable details list by status
    /// </summary>
    /// <param name="request">GetWorkOrderRefundableDetailsRequestDataContract</param>
    /// <returns>ARDetailDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<List<ARDetailDataContract>> GetWorkOrderRefundableDetails(Request<GetWorkOrderRefundableDetailsRequestDataContract> request);

    /// <summary>
    /// This method response to change the status of tasks
    /// </summary>
    /// <param name="request">ChangeTaskItemStatusDataContract</param>
    /// <returns>EmptyDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> ChangeTaskItemsStatus(Request<List<ChangeTaskItemStatusDataContract>> request);

    /// <summary>
    /// This method fetch tasks for pharmacy link
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<TaskItemCollectionDataContract> SearchPharmacyLinkTasks(Request<SearchPharmacyLinkTasksRequestDataContract> request);

    /// <summary>
    /// This method inserts a list of events history entries
    /// </summary>
    /// <param name="request">EventsHistoryDataContract</param>
    /// <returns>EmptyDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> EventHistoryCreateBatch(Request<EventsHistoryDataContract[]> request);

    /// <summary>
    /// This method tries to process the work order validation
    /// </summary>
    /// <param name="request">Guid</param>
    /// <returns>EmptyDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> ProcessWorkOrderValidation(Request<ProcessWorkOrderValidationRequestDataContract> request);

    /// <summary>
    /// This method responsible to close the work order
    /// </summary>
    /// <param name="request">Guid</param>
    /// <returns>EmptyDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> CloseWorkOrder(Request<Guid> request);

    /// <summary>
    /// This method will change the work order blocked status and updates the workorder states
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> ChangeWorkOrderBlockedStatus(Request<ChangeWorkOrderBlockedStatusRequestDataContract> request);

    /// <summary>
    /// This method fetch work orders with open state
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<List<WorkOrderDataContract>> GetOpenWorkOrders(Request<GetOpenWorkOrdersRequestDataContract> request);

    /// <summary>
    /// This method will update work order details
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<UpdateWorkOrderDetailsResultDataContract> UpdateWorkOrderDetails(Request<UpdateWorkOrderDetailsRequestDataContract> request);

    /// <summary>
    /// This method will refund the work order
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> RefundWorkOrder(Request<RefundWorkOrderRequestDataContract> request);

    /// <summary>
    /// This method will move refundable AR details to other existing work order
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> MoveARDetailsToExistingWorkOrder(Request<MoveARDetailsToExistingWorkOrderRequestDataContract> request);

    /// <summary>
    /// This method will create new task item and assign it to the rxdata entry group
    /// </summary>
    /// <param name="request">CreateRxDataEntryTaskItemRequestDataContract</param>
    /// <returns>DataContractBase</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<DataContractBase> CreateRxDataEntryTaskItem(Request<CreateRxDataEntryTaskItemRequestDataContract> request);

    /// <summary>
    /// This method will response to attach the image uniqueids into corresponding task item
    /// </summary>
    /// <param name="request">TaskItemAttachedImagesDataContract</param>
    /// <returns>EmptyDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> AttachTaskItemImages(Request<TaskItemAttachedImagesDataContract> request);

    /// <summary>
    /// This method will response to detach the image uniqueids from corresponding task item
    /// </summary>
    /// <param name="request">TaskItemAttachedImagesDataContract</param>
    /// <returns>EmptyDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> DetachTaskItemImages(Request<TaskItemAttachedImagesDataContract> request);

    /// <summary>
    /// This method responsible to fetch the TaskItem list by WorkOrder uniqueId
    /// </summary>
    /// <param name="request">Guid WorkOrderUniqueId</param>
    /// <returns>TaskItemDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<List<TaskItemDataContract>> GetRxDataEntryTasksByWorkOrder(Request<Guid> request);

    /// <summary>
    /// This method responsible to fetch update patient dashboard tile counts
    /// </summary>
    /// <param name="request">GetUpdatePatientDashboardTileDetailsRequestDataContract</param>
    /// <returns>UpdatePatientDashboardTileDetailsDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<UpdatePatientDashboardTileDetailsDataContract> GetUpdatePatientDashboardTileDetails(Request<GetUpdatePatientDashboardTileDetailsRequestDataContract> request);

    /// <summary>
    /// This method responsible to fetch update patient dashboard tile counts for a new patient
    /// </summary>
    /// <param name="request">GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract</param>
    /// <returns>UpdatePatientDashboardTileDetailsDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<UpdatePatientDashboardTileDetailsDataContract> GetUpdatePatientDashboardTileDetailsForNewPatient(Request<GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract> request);

    /// <summary>
    /// This method responsible to mark the work order as shipped
    /// </summary>
    /// <param name="request">MarkWorkOrderAsShippedRequestDataContract</param>
    /// <returns>EmptyDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> MarkWorkOrderAsShipped(Request<MarkWorkOrderAsShippedRequestDataContract> request);

    /// <summary>
    /// This method responsible to fetch update work order informations
    /// </summary>
    /// <param name="request">GetUpdateWorkOrderInformationRequestDataContract</param>
    /// <returns>UpdateWorkOrderInformationDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<UpdateWorkOrderInformationDataContract> GetUpdateWorkOrderInformation(Request<GetUpdateWorkOrderInformationRequestDataContract> request);

    /// <summary>
    /// This method responsible to fetch the original order task items
    /// </summary>
    /// <param name="request">Guid</param>
    /// <returns>TaskItemDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<List<TaskItemDataContract>> GetOriginalOrderTasks(Request<Guid> request);

    /// <summary>
    /// This method will response to publish the events for updating work order tiles counter
    /// </summary>
    /// <returns>EmptyDataContract</returns>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> PublishDashboardTilesNotification(Request<EmptyDataContract> empty);
  }
}
