using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.IO;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Commerce;
using Infrastructure.DataContract.Commerce.Paging;
using Infrastructure.DataContract.Commerce.EventHandlers;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Ssrs;
using Infrastructure.DataContract;

using CommerceEnum = Infrastructure.DataContract.Commerce.Enum;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Only members marked [OperationContract] are exposed over WCF. Every operation declares
	/// ValidationJalsavanError as its typed fault, so clients should expect that fault on any call,
	/// not only on writes.
	/// </summary>
	[ServiceContract]
	public interface ICommerceService
	{
		#region TransactionDataContract

		/// <summary>
		/// Read all the transaction
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<TransactionDataContract[]> ReadAllTransactions(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read a transaction by its UniqueId
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<TransactionDataContract> ReadTransaction(Request<TransactionDataContract> dataContract);

		#endregion

		/// <summary>
		/// Returns every adjustment in one response. Use ReadAdjustmentsPage for large sets,
		/// because WCF message size quotas apply to the whole array.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<AdjustmentDataContract[]> ReadAllAdjustments(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Default values on optional parameters are not carried in WCF metadata. Generated proxies
		/// must pass offset and size explicitly; the 0 and 20 apply only to in-process callers. For
		/// example, offset 40 with size 20 asks for the third page of twenty.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<AdjustmentDataContract>> ReadAdjustmentsPage(int offset = 0, int size = 20);

		/// <summary>
		/// Read an adjustment identify by its unique identifier
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<AdjustmentDataContract> ReadAdjustment(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Request an adjustment to be created
		/// </summary>
		/// <param name="adjustment"></param>
		/// <returns>Returns, inside a response, the created adjustment's unique id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateAdjustment(Request<AdjustmentDataContract> adjustment);

		/// <summary>
		/// Delete an adjustment identified by its unique identifier
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> DeleteAdjustment(Request<DataContractBase> dataContractBase);

		#region PrescriptionServiceDataContract

		/// <summary>
		/// Read all the prescription services
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<PrescriptionServiceDataContract[]> ReadAllPrescriptionServices(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read all the prescription services that is not treated by the billing system
		/// </summary>
		/// <param name="fromDate"></param>
		/// <param name="fromId"></param>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <param name="excludeReversals"></param>
		/// <param name="sortByTransactionTimestamp"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<PrescriptionServiceDataContract>> ReadPrescriptionServicesPage(DateTime? fromDate = null, int? fromId = null, int offset = 0, int size = 20, bool excludeReversals = true, bool sortByTransactionTimestamp = false);

		/// <summary>
		/// Read all the prescription services associated to a transaction
		/// </summary>
		/// <param name="txNumber"></param>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<PrescriptionServiceDataContract>> ReadPrescriptionServicesByTxNumber(long txNumber, int offset = 0, int size = 20);

		/// <summary>
		/// Read a prescription service
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<PrescriptionServiceDataContract> ReadPrescriptionService(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Process a prescription service
		/// </summary>
		/// <param name="prescriptionService"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> ProcessPrescriptionService(Request<PrescriptionServiceDataContract> prescriptionService);

		#endregion

		#region PrescriptionReceivableDataContract

		/// <summary>
		/// Read all the prescription receivables
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<PrescriptionReceivableDataContract[]> ReadAllPrescriptionReceivables(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read all the prescription receivables that is not treated by the billing system
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<PrescriptionReceivableDataContract>> GetPrescriptionReceivablesPage(int offset = 0, int size = 20);

		/// <summary>
		/// Read a prescription receivable
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<PrescriptionReceivableDataContract> ReadPrescriptionReceivable(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Process a prescription receivable
		/// </summary>
		/// <param name="prescriptionReceivable"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> ProcessPrescriptionReceivable(Request<PrescriptionReceivableDataContract> prescriptionReceivable);

		/// <summary>
		/// Read all the prescription receivables associated to a transaction
		/// </summary>
		/// <param name="txNumber"></param>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<PrescriptionReceivableDataContract>> ReadPrescriptionReceivablesByTxNumber(long txNumber, int offset = 0, int size = 20);

		#endregion

		#region ReceivableTerms

		/// <summary>
		/// Get receivable terms by receivable id
		/// </summary>
		/// <param name="receivableUniqueId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		ReceivableTermsDataContract GetReceivablesTerms(Guid receivableUniqueId);

		/// <summary>
		/// Save receivable terms
		/// </summary>
		/// <param name="receivableTerms"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> SaveReceivableTerms(ReceivableTermsDataContract receivableTerms);

		#endregion

		#region PaymentBatchDataContract

		/// <summary>
		/// Read all the payment batches
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<PaymentBatchDataContract[]> ReadAllPaymentBatches(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read a paymentBatch identify by its unique identifier
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<PaymentBatchDataContract> ReadPaymentBatch(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Request a payment batch to be created
		/// </summary>
		/// <param name="paymentBatch"></param>
		/// <returns>Returns, inside a response, the created payment batch's unique id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreatePaymentBatch(Request<PaymentBatchDataContract> paymentBatch, bool automaticDistribution = false);

		/// <summary>
		/// Read the payment batches associated to a transaction number
		/// </summary>
		/// <param name="txNumber"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<PaymentBatchDataContract[]> ReadPaymentBatchesByTxNumber(Request<long> txNumber);

		/// <summary>
		/// Delete a paymentBatch identified by its unique identifier
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> DeletePaymentBatch(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Add a receivable to a payment batch
		/// </summary>
		/// <param name="paymentBatchUniqueId"></param>
		/// <param name="receivableInfo"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void AddReceivableToPaymentBatch(Guid paymentBatchUniqueId, ReceivableInfoDataContract receivableInfo);

		/// <summary>
		/// Update a receivable of a payment batch
		/// </summary>
		/// <param name="paymentBatchUniqueId"></param>
		/// <param name="receivableUniqueId"></param>
		/// <param name="receivableInfo"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void UpdatePaymentBatchReceivable(Guid paymentBatchUniqueId, Guid receivableUniqueId, ReceivableInfoDataContract receivableInfo);

		/// <summary>
		/// Remove a receivable from a payment batch
		/// </summary>
		/// <param name="paymentBatchUniqueId"></param>
		/// <param name="receivableUniqueId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void RemoveReceivableFromPaymentBatch(Guid paymentBatchUniqueId, Guid receivableUniqueId);

		/// <summary>
		/// Add a payment to a payment batch
		/// </summary>
		/// <param name="paymentBatchUniqueId"></param>
		/// <param name="paymentUniqueId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void AddPaymentToPaymentBatch(Guid paymentBatchUniqueId, Guid paymentUniqueId);

		/// <summary>
		/// Remove a payment from a payment batch
		/// </summary>
		/// <param name="paymentBatchUniqueId"></param>
		/// <param name="paymentUniqueId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void RemovePaymentFromPaymentBatch(Guid paymentBatchUniqueId, Guid paymentUniqueId);

		/// <summary>
		/// Add a refund to a payment batch
		/// </summary>
		/// <param name="paymentBatchUniqueId"></param>
		/// <param name="refundUniqueId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void AddRefundToPaymentBatch(Guid paymentBatchUniqueId, Guid refundUniqueId);

		/// <summary>
		/// Remove a refund from a payment batch
		/// </summary>
		/// <param name="paymentBatchUniqueId"></param>
		/// <param name="refundUniqueId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void RemoveRefundFromPaymentBatch(Guid paymentBatchUniqueId, Guid refundUniqueId);

		/// <summary>
		/// Merge two payment batches together
		/// </summary>
		/// <param name="paymentBatchUniqueId"></param>
		/// <param name="targetPaymentBatchUniqueId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void MergePaymentBatches(Guid paymentBatchUniqueId, Guid targetPaymentBatchUniqueId);

		#endregion

		#region InventoryMovementDataContract

		/// <summary>
		/// Read all the inventory moves
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<InventoryMovementDataContract[]> ReadAllInventoryMovements(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Paged read of inventory movements. offset counts items, not pages, so offset 20 with
		/// size 20 returns items 21 to 40.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<InventoryMovementDataContract>> ReadInventoryMovementsPage(int offset = 0, int size = 20);

		/// <summary>
		/// Read an inventory move identify by its unique identifier
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<InventoryMovementDataContract> ReadInventoryMovement(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Request an inventory move to be created
		/// </summary>
		/// <param name="inventoryMovement"></param>
		/// <returns>Returns, inside a response, the created inventory move's unique id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateInventoryMovement(Request<InventoryMovementDataContract> inventoryMovement);

		#endregion

		#region Invoice Data Contract

		/// <summary>
		/// Read all invoices
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<InvoiceDataContract[]> ReadAllInvoices(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Paged read of invoices with the same offset and size rules as the other page operations.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<InvoiceDataContract>> ReadInvoicesPage(int offset = 0, int size = 20);

		/// <summary>
		/// Read an invoice
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<InvoiceDataContract> ReadInvoice(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Create an invoice
		/// </summary>
		/// <param name="invoice"></param>
		/// <returns>Returns, inside a response, the created invoice's unique id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateInvoice(Request<InvoiceDataContract> invoice);

		/// <summary>
		/// Takes the full invoice contract rather than a bare identifier, and returns a
		/// DataContractBase in the same form as CreateInvoice.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> RevertInvoice(Request<InvoiceDataContract> invoice);

		#endregion

		#region Item Data Contract

		/// <summary>
		/// Paged read of items. The defaults of offset 0 and size 20 reach only in-process callers;
		/// proxy clients must send both values.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<ItemDataContract>> ReadItemsPage(int offset = 0, int size = 20);

		/// <summary>
		/// Read an item
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ItemDataContract> ReadItem(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Read an item
		/// </summary>
		/// <param name="id"></param>
		/// <param name="includeInventory"></param>
		/// <returns></returns>
		[OperationContract(Name = "ReadItemById")]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ItemDataContract> ReadItem(Guid id, bool includeInventory = false);

		#endregion

		#region Receivable

		/// <summary>
		/// Read all receivables
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ReceivableDataContract[]> ReadAllReceivables(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read all receivables in a page
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<ReceivableDataContract>> ReadReceivablesPage(int offset = 0, int size = 20);

		/// <summary>
		/// Read a receivable
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ReceivableDataContract> ReadReceivable(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Create a receivable
		/// </summary>
		/// <param name="receivable"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateReceivable(Request<ReceivableDataContract> receivable);

		/// <summary>
		/// Returns a plain bool instead of a Response wrapper. Callers must read the result
		/// directly and handle the typed fault, because there is no response envelope to inspect.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		bool RevertReceivable(Guid receivableUniqueId);
		/// <summary>
		/// Lets a caller check whether a receivable can be reverted before calling
		/// RevertReceivable. The check and the revert are separate calls, so the state can change
		/// between them.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		bool IsReceivableRevertable(Guid receivableUniqueId);

		/// <summary>
		/// Read all receivables in a filtered paging object
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<ReceivableDataContract> ReadReceivablesFilteredPage(Guid? consumerUniqueId, Guid? payerUniqueId, Guid? notPayerUniqueId, bool? isPaid, bool? isChargedToAccount, int offset = 0, int size = 20);

		#endregion

		#region StatementViewDataContract

		/// <summary>
		/// isVerbose defaults to false here but to true in
		/// ReadStatementViewsByPrescriptionUniqueId. Proxy clients get neither default and must
		/// choose a value.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<StatementViewDataContract> ReadStatementViewByTxNumber(long txNumber, bool isVerbose = false);

		/// <summary>
		/// count limits how many statement views come back, starting from the given prescription
		/// service. The IEnumerable result is serialized as an array. If it is enumerated lazily,
		/// any error raised while serializing happens after the method has returned.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		IEnumerable<StatementViewDataContract> ReadStatementViewsByPrescriptionUniqueId(Guid firstPrescriptionServiceUniqueId, int count = 20, bool isVerbose = true, bool sortByTransactionTimestamp = false);

		#endregion

		#region ExternalTagDataContract

		/// <summary>
		/// Read all the ExternalTags
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ExternalTagDataContract[]> ReadAllExternalTags(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read a ExternalTag
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ExternalTagDataContract> ReadExternalTag(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Request a ExternalTag to be created
		/// </summary>
		/// <param name="externalTag"></param>
		/// <returns>Returns, inside a response, the created ExternalTag's unique id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateExternalTag(Request<ExternalTagDataContract> externalTag);

		/// <summary>
		/// Save a ExternalTag
		/// </summary>
		/// <param name="category"></param>
		/// <param name="key"></param>
		/// <param name="value"></param>
		/// <returns>Returns, inside a response, the saved ExternalTag</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ExternalTagDataContract> SaveExternalTag(string category, string key, string value);

		/// <summary>
		/// Read a ExternalTag identify by its category and key
		/// </summary>
		/// <param name="category"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ExternalTagDataContract> ReadExternalTagByCategoryAndKey(string category, string key);

		/// <summary>
		/// Delete a ExternalTag identified by its category and key
		/// </summary>
		/// <param name="category"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		bool DeleteExternalTag(string category, string key);

		#endregion

		/// <summary>
		/// Read the sales details
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<IEnumerable<SalesDetailsDataContract>> ReadSalesDetails(Request<ReadSalesDataContract> request);

		/// <summary>
		/// Read the audited sales details
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<IEnumerable<SalesDetailsDataContract>> ReadAuditSalesDetails(Request<ReadSalesDataContract> request);

		/// <summary>
		/// Read the audited sales details of third parties
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<IEnumerable<SalesDetailsDataContract>> ReadSalesDetailsForThirdParty(Request<ReadSalesForThirdPartyDataContract> request);

		/// <summary>
		/// Read the expensive prescriptions list
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<IEnumerable<SalesDetailsDataContract>> ReadExpensivePrescriptionList(Request<ReadExpensivePrescriptionListDataContract> request);

		/// <summary>
		/// Read a summary of sales totals
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<SummarySalesTotalsDataContract> ReadSalesTotals(Request<ReadSalesDataContract> request);

		/// <summary>
		/// Read a details of sales totals of third parties
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<IEnumerable<SalesTotalsDataContract>> ReadSalesTotalsForThirdParty(Request<ReadSalesForThirdPartyDataContract> request);

		/// <summary>
		/// Read the prescription sales summary for a specific date range
		/// </summary>
		/// <param name="date"></param>
		/// <param name="hours"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<PrescriptionSalesSummaryDataContract> ReadPrescriptionSalesSummary(DateTime date, int hours = 24);

		/// <summary>
		/// Read all clients
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ClientDataContract[]> ReadAllClients(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Reads one client by the unique identifier carried in the DataContractBase.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ClientDataContract> ReadClient(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Create a new client
		/// </summary>
		/// <param name="client"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateClient(Request<ClientDataContract> client);

		/// <summary>
		/// Update an exiting client
		/// </summary>
		/// <param name="client"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateClient(Request<ClientDataContract> client);

		/// <summary>
		/// Read clients in a filtered paging object
		/// </summary>
		/// <param name="includeIsElligibleToPreAuthorizedBill"></param>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<ClientDataContract> ReadClientsFilteredPage(bool includeIsElligibleToPreAuthorizedBill, int offset = 0, int size = 20);

		/// <summary>
		/// Distrubute all payments on receivable for a specific client
		/// </summary>
		/// <param name="clientUniqueId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		AutomaticDistributionDataContract DistributeAllPaymentsOnReceivablesForClient(Guid clientUniqueId);

		/// <summary>
		/// An address is looked up by client and label together, so the label acts as the address
		/// key within a client.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		AddressDataContract ReadClientAddress(Guid clientUniqueId, string label);

		/// <summary>
		/// Returns a string, not an identifier contract. The returned value is whatever string the
		/// implementation produces for the saved address.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		string CreateOrUpdateClientAddress(Guid clientUniqueId, AddressDataContract address);

		/// <summary>
		/// Deletes the address that has this label for the client. The operation is one-way in
		/// result (void), so success is signalled only by the absence of a fault.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void DeleteClientAddress(Guid clientUniqueId, string label);

		#region Client member relation services

		/// <summary>
		/// Lists the clients that are members of the business. The result is the reverse direction
		/// of ReadClientMemberships.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		IEnumerable<ClientDataContract> ReadBusinessMembers(Guid businessUniqueId);

		/// <summary>
		/// Lists the businesses the client belongs to. The result is the reverse direction of
		/// ReadBusinessMembers.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		IEnumerable<BusinessDataContract> ReadClientMemberships(Guid clientUniqueId);

		/// <summary>
		/// A membership is identified by the pair of association and member identifiers, not by an
		/// identifier of its own.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<MemberDataContract> ReadMember(Guid associationUniqueId, Guid memberUniqueId);

		/// <summary>
		/// Creates the membership for the pair and returns a bare DataContractBase, without a
		/// Response wrapper.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractBase CreateMember(Guid associationUniqueId, Guid memberUniqueId);

		/// <summary>
		/// Removes the membership identified by the association and member pair.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractBase DeleteMember(Guid associationUniqueId, Guid memberUniqueId);

		#endregion

		#region Individual

		/// <summary>
		/// Read all individuals
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<IndividualDataContract[]> ReadAllIndividuals(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read all individuals in a page
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<IndividualDataContract>> ReadIndividualsPage(int offset = 0, int size = 20);

		/// <summary>
		/// Looks up an individual by patient OID instead of by the individual's own unique
		/// identifier.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<IndividualDataContract> ReadIndividualByPatientOID(Guid filterByPatientOID);

		/// <summary>
		/// Read an individual
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<IndividualDataContract> ReadIndividual(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Read an individual
		/// </summary>
		/// <param name="id"></param>
		/// <param name="includeIsElligibleToPreAuthorizedBill"></param>
		/// <param name="includeSummary"></param>
		/// <returns></returns>
		[OperationContract(Name = "ReadIndividualById")]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<IndividualDataContract> ReadIndividual(Guid id, bool includeIsElligibleToPreAuthorizedBill = false, bool includeSummary = false);

		/// <summary>
		/// Create an individual
		/// </summary>
		/// <param name="individual"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateIndividual(Request<IndividualDataContract> individual);

		/// <summary>
		/// Update an individual
		/// </summary>
		/// <param name="individual"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateIndividual(Request<IndividualDataContract> individual);

		/// <summary>
		/// Read individuals in a filtered paging object
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<IndividualDataContract> ReadIndividualsFilteredPage(bool includeIsElligibleToPreAuthorizedBill, Guid[] filterByIds = null, bool withAnomalies = false, bool? withActiveAccount = null, Guid? filterByPatientOID = null, bool filterByActivity = false, string search = null, bool includeSummary = false, int offset = 0, int size = 20);

		/// <summary>
		/// Returns the raw thumbnail bytes. The whole image travels in one buffered message, so
		/// message size quotas apply to it.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		byte[] GetIndividualThumbnail(Guid individualUniqueId);
	
		/// <summary>
		/// Takes a list of unique identifiers and returns the matching individuals as an array. The
		/// result is not wrapped in a Response.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		IndividualDataContract[] ReadListByUniqueIds(IEnumerable<Guid> uniqueIds);

		#endregion

		#region Business

		/// <summary>
		/// Read all businesses
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<BusinessDataContract[]> ReadAllBusinesses(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read all businesses in a page
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<BusinessDataContract>> ReadBusinessesPage(int offset = 0, int size = 20);

		/// <summary>
		/// Read business
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<BusinessDataContract> ReadBusiness(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Read business
		/// </summary>
		/// <param name="id"></param>
		/// <param name="includeIsElligibleToPreAuthorizedBill"></param>
		/// <param name="includeSummary"></param>
		/// <returns></returns>
		[OperationContract(Name = "ReadBusinessById")]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<BusinessDataContract> ReadBusiness(Guid id, bool includeIsElligibleToPreAuthorizedBill = false, bool includeSummary = false);

		/// <summary>
		/// Create business
		/// </summary>
		/// <param name="business"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateBusiness(Request<BusinessDataContract> business);

		/// <summary>
		/// Create product
		/// </summary>
		/// <param name="product"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateProduct(Request<CdmProductDataContract> product, string language = null);

		/// <summary>
		/// Update business
		/// </summary>
		/// <param name="business"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateBusiness(Request<BusinessDataContract> business);

		/// <summary>
		/// Delete business
		/// </summary>
		/// <param name="business"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> DeleteBusiness(Request<BusinessDataContract> business);

		/// <summary>
		/// Read businesses in a filtered paging object
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<BusinessDataContract> ReadBusinessesFilteredPage(bool includeIsElligibleToPreAuthorizedBill, CommerceEnum.BusinessType? filterByBusinessType = null, bool filterByActivity = false, bool withAnomalies = false, bool? withActiveAccount = null, string search = null, bool includeSummary = false, int offset = 0, int size = 20);
			
		/// <summary>
		/// Keyed by pack size, not by product. The picture is returned as raw bytes in a single
		/// buffered message.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		byte[] GetProductPicture(Guid packSizeUniqueId);

		#endregion

		#region VendorDataContract

		/// <summary>
		/// Read all the Supplier
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<SupplierDataContract[]> ReadAllSuppliers();

		/// <summary>
		/// Read a Supplier
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<SupplierDataContract> ReadSupplier(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Request a Supplier to be created
		/// </summary>
		/// <param name="supplier"></param>
		/// <returns>Returns, inside a response, the created Supplier's unique id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateSupplier(Request<SupplierDataContract> supplier);

		#endregion

		#region ElectronicPaymentAttemptDataContract

		/// <summary>
		/// Read all the electronic payment attempts
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ElectronicPaymentAttemptDataContract[]> ReadAllElectronicPaymentAttempts(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read a electronic payment attempt
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ElectronicPaymentAttemptDataContract> ReadElectronicPaymentAttempt(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Read the electronic payment attempt by order id 
		/// </summary>
		/// <param name="orderId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ElectronicPaymentAttemptDataContract> ReadElectronicPaymentAttemptByOrderId(string orderId);

		/// <summary>
		/// Read the electronic payment attempt by electronic payment unique identifier
		/// </summary>
		/// <param name="electronicPaymentUniqueId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ElectronicPaymentAttemptDataContract> ReadElectronicPaymentAttemptByElectronicPaymentUniqueId(Guid electronicPaymentUniqueId);

		/// <summary>
		/// Request a electronic payment attempt to be created
		/// </summary>
		/// <param name="electronicPayment"></param>
		/// <returns>Returns, inside a response, the created electronic payment attempt's unique id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateElectronicPaymentAttempt(Request<ElectronicPaymentAttemptDataContract> electronicPayment);

		/// <summary>
		/// Request a electronic payment attempt to be updated
		/// </summary>
		/// <param name="electronicPaymentAttemptDataContract"></param>
		/// <returns>Returns, inside a response, the updated electronic payment attempt's unique id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateElectronicPaymentAttempt(Request<ElectronicPaymentAttemptDataContract> electronicPaymentAttemptDataContract);

		/// <summary>
		/// Read the last successful order id by payer unique id
		/// </summary>
		/// <param name="payerUniqueId"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<string> ReadLastSuccessfulOrderIdByPayerUniqueId(Guid payerUniqueId);

		#endregion

		#region PaymentDataContract

		/// <summary>
		/// This event has no [OperationContract], so it is not part of the WCF contract. Remote
		/// clients never see it, and it can only be raised to in-process subscribers of the
		/// implementing object.
		/// </summary>
		event NewDataContractEventHandler NewPayment;

		/// <summary>
		/// Read the payment dictionary by payer unique id
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<Dictionary<Guid, IEnumerable<PaymentDataContract>>> GetPaymentDictionaryByPayerUniqueId();

		/// <summary>
		/// Request creation of a payment
		/// </summary>
		/// <param name="payment"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreatePayment(Request<PaymentDataContract> payment);

		/// <summary>
		/// Read a payment
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<PaymentDataContract> ReadPayment(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Read payments in a filtered paging object
		/// </summary>
		/// <param name="payerUniqueId"></param>
		/// <param name="paymentBatchUniqueId"></param>
		/// <param name="fromDate"></param>
		/// <param name="batched"></param>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<PaymentDataContract> ReadPaymentsFilteredPage(Guid? payerUniqueId, Guid? paymentBatchUniqueId, DateTime? fromDate = null, bool? batched = null, int offset = 0, int size = 20);

		#endregion

		#region RefundDataContract

		/// <summary>
		/// Read a dictionary of refund by payer unique id
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<Dictionary<Guid, IEnumerable<RefundDataContract>>> GetRefundDictionaryByPayerUniqueId();

		/// <summary>
		/// Request creation of a refund
		/// </summary>
		/// <param name="refund"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateRefund(Request<RefundDataContract> refund);

		/// <summary>
		/// Read a refund
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<RefundDataContract> ReadRefund(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Read refunds
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<RefundDataContract[]> ReadAllRefunds(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read refunds in a filtered paging object
		/// </summary>
		/// <param name="payerUniqueId"></param>
		/// <param name="paymentBatchUniqueId"></param>
		/// <param name="fromDate"></param>
		/// <param name="batched"></param>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<RefundDataContract> ReadRefundsFilteredPage(Guid? payerUniqueId, Guid? paymentBatchUniqueId, DateTime? fromDate = null, bool? batched = null, int offset = 0, int size = 20);

		#endregion

		#region ElectronicPaymentDataContract

		/// <summary>
		/// Read electronic payments
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ElectronicPaymentDataContract[]> ReadAllElectronicPayments(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read electronic payment
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ElectronicPaymentDataContract> ReadElectronicPayment(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Read a dictionary of electronic payment by payer unique id
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<Dictionary<Guid, IEnumerable<ElectronicPaymentDataContract>>> GetElectronicPaymentDictionaryByPayerUniqueId();

		/// <summary>
		/// Request creation of a electronic payment
		/// </summary>
		/// <param name="electronicPayment"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateElectronicPayment(Request<ElectronicPaymentDataContract> electronicPayment);

		/// <summary>
		/// Request a electronic payment to be updated
		/// </summary>
		/// <param name="electronicPaymentDataContract"></param>
		/// <returns>Returns, inside a response, the updated electronic payment's unique id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateElectronicPayment(Request<ElectronicPaymentDataContract> electronicPaymentDataContract);

		#endregion ElectronicPaymentDataContract

		#region NetbanxProfile

		/// <summary>
		/// Read all the Netbanx profiles
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<NetbanxProfileDataContract[]> ReadAllNetbanxProfiles(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Reads one Netbanx profile by the unique identifier carried in the DataContractBase.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<NetbanxProfileDataContract> ReadNetbanxProfile(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Looks up the Netbanx profile that belongs to a payer.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<NetbanxProfileDataContract> ReadNetbanxProfileByPayerUniqueId(Request<Guid> payerUniqueId);

		/// <summary>
		/// A Dictionary is serialized by WCF as a list of key and value pairs. Here each key is a
		/// payer unique identifier.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<Dictionary<Guid, NetbanxProfileDataContract>> GetNetbanxProfileDictionaryByPayerUniqueId();

		/// <summary>
		/// Creates a Netbanx profile and returns, inside a response, the created profile's
		/// identifier.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateNetbanxProfile(Request<NetbanxProfileDataContract> netbanxProfile);

		/// <summary>
		/// Updates an existing Netbanx profile.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateNetbanxProfile(Request<NetbanxProfileDataContract> netbanxProfileDataContract);

		#endregion

		#region ThirdPartyDataContract

		/// <summary>
		/// Read all the third parties
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ThirdPartyDataContract[]> ReadAllThirdParties(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read a third party
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ThirdPartyDataContract> ReadThirdParty(Request<DataContractBase> dataContractBase);

		#endregion

		#region SystemInfoDataContract

		/// <summary>
		/// Reads system information. The operation is named Get, so its WCF action is just Get
		/// within this contract.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<SystemInfoDataContract> Get();

		/// <summary> 
		/// Initializes the specified commerce system
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<SystemInitializationDataContract> InitializeCommerceSystem(Request<SystemInitializationDataContract> initializationInfo);


		/// <summary>
		/// When filterOutZeroBalances is true, receivables whose balance is zero are left out.
		/// toDate bounds the date the balances are computed up to. Null filter arguments apply no
		/// filter.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<ReceivableBalanceDataContract> ReadReceivableBalancesFilteredPage(Guid? consumerUniqueId, Guid? payerUniqueId, Guid? notPayerUniqueId, bool? isChargedToAccount, bool filterOutZeroBalances = false, DateTime? toDate = null, int offset = 0, int size = 20);

		/// <summary>
		/// Reads the balance of one receivable, with the identifier wrapped in a Request.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ReceivableBalanceDataContract> GetReceivableBalanceByReceivableUniqueId(Request<Guid> receivableUniqueId);

		/// <summary>
		/// spent filters payment batches by whether their balance is used up. A null value returns
		/// both kinds.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<PaymentBatchBalanceDataContract> ReadPaymentBatchBalancesFilteredPage(Guid? payerUniqueId, bool? spent, int offset = 0, int size = 20);

		/// <summary>
		/// Reads the balance of one payment batch, with the identifier wrapped in a Request.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<PaymentBatchBalanceDataContract> GetPaymentBatchBalanceByPaymentBatchUniqueId(Request<Guid> paymentBatchUniqueId);

		/// <summary>
		/// clientUniqueId and businessUniqueId are both nullable, so a report can target either
		/// kind of party. format selects the rendering format of the SSRS report.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		SsrsReportDataContract GenerateTrialBalanceReport(DateTime fromDate, Guid? clientUniqueId, Guid? businessUniqueId, string language, string format);

		/// <summary>
		/// Generates the individuals list report in the requested language.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		SsrsReportDataContract GenerateIndividualsListReport(string language);

		/// <summary>
		/// Unlike the trial balance report, this one takes a date range and no language.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		SsrsReportDataContract GenerateAccountStatementReport(DateTime fromDate, DateTime toDate, Guid? clientUniqueId, Guid? businessUniqueId, string format);

		/// <summary>
		/// Takes the same arguments as the account statement report but produces the detailed
		/// version.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		SsrsReportDataContract GenerateDetailedAccountStatementReport(DateTime fromDate, DateTime toDate, Guid? clientUniqueId, Guid? businessUniqueId, string format);

		/// <summary>
		/// Takes the same arguments as the account statement report but produces the consolidated
		/// version.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		SsrsReportDataContract GenerateConsolidatedAccountStatementReport(DateTime fromDate, DateTime toDate, Guid? clientUniqueId, Guid? businessUniqueId, string format);

		/// <summary>
		/// dateSortSetting and groupingType are passed as free strings. Their accepted values are
		/// not enforced by the contract.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		SsrsReportDataContract GenerateTransactionTypesReport(DateTime fromDate, string dateSortSetting, string groupingType, string language);

		#endregion

		#region FundingDataContract

		/// <summary>
		/// Request creation of a funding
		/// </summary>
		/// <param name="funding"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateFunding(Request<FundingDataContract> funding);

		/// <summary>
		/// Read a funding
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<FundingDataContract> ReadFunding(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Read all fundings
		/// </summary>
		/// <param name="dataContract"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<FundingDataContract[]> ReadAllFundings(Request<EmptyDataContract> dataContract);

		/// <summary>
		/// Read fundings in a filtered paging object
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<FundingDataContract> ReadFundingsFilteredPage(int offset = 0, int size = 20);

		#endregion

		/// <summary>
		/// Read a cdm product
		/// </summary>
		/// <param name="packUniqueId"></param>
		/// <param name="language"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		CdmProductDataContract ReadProduct(Guid packUniqueId, string language = null);

		/// <summary>
		/// Returns product statistics for the criteria in the request.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ProductStatisticalDataContract[]> ReadProductStatisticals(Request<ReadProductStatisticalDataContract> readProductStatisticalDataContract);

		/// <summary>
		/// Uses the same request type as ReadProductStatisticals but returns detail rows instead.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ProductStatisticalDetailsDataContract[]> ReadProductStatisticalsDetails(Request<ReadProductStatisticalDataContract> readProductStatisticalDataContract);

		#region SupplyOrderDataContract

		/// <summary>
		/// Creates a supply order and returns its identifier inside a response.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateSupplyOrder(Request<OrderDataContract> supplyOrder);

		/// <summary>
		/// Sits in the supply order region but updates a CDM product. language is optional and null
		/// by default.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateProduct(Request<CdmProductDataContract> product, string language = null);

		/// <summary>
		/// Updates an existing supply order.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateSupplyOrder(Request<OrderDataContract> supplyOrder);

		/// <summary>
		/// Takes a bare Guid, unlike the Request-wrapped delete operations elsewhere in this
		/// contract.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> DeleteSupplyOrder(Guid uniqueId);

		/// <summary>
		/// Read SupplyOrder
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<OrderDataContract> ReadSupplyOrder(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Read supply order in a filtered paging object
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<OrderDataContract> ReadSupplyOrdersFilteredPage(Guid? supplierUniqueId, Guid? clientUniqueId, DateTime? fromDate = null, bool? isInCreation = null, bool? isCompleted= null, string[] upcs = null, CommerceEnum.OrderStatusType[] statuses = null, int offset = 0, int size = 20);

		/// <summary>
		/// Read supply order batches in a filtered paging object
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<OrderBatchDataContract> ReadSupplyOrderBatchesFilteredPage(bool? isInCreation, bool? isCompleted, int offset = 0, int size = 20);

		/// <summary>
		/// Create SupplyOrderBatch
		/// </summary>
		/// <param name="supplyOrderBatch"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateSupplyOrderBatch(Request<OrderBatchDataContract> supplyOrderBatch);

		/// <summary>
		/// Read SupplyOrderBatch
		/// </summary>
		/// <param name="dataContractBase"></param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<OrderBatchDataContract> ReadSupplyOrderBatch(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// An item within a supply order is keyed by its UPC or SKU string. The same call creates
		/// the item or updates it if it already exists.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void CreateOrUpdateSupplyOrderItem(Guid supplyOrderUniqueId, string upcOrSku, OrderItemDataContract item);

		/// <summary>
		/// Adds a status entry to the order. The status is appended rather than set in place of an
		/// existing one.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void AddStatusToSupplyOrder(Guid supplyOrderUniqueId, OrderStatusDataContract status);

		/// <summary>
		/// The item to remove is found by the same UPC or SKU key used by
		/// CreateOrUpdateSupplyOrderItem.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		void RemoveItemFromSupplyOrder(Guid supplyOrderUniqueId, string upcOrSku);

		#endregion

		#region CatalogDataContract

		/// <summary>
		/// The catalog file arrives as a Stream for the given supplier. The returned summary
		/// reports the result of the import.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		CatalogImportResultSummary ImportCatalogFromFile(Stream request, Guid supplierUniqueId);

		/// <summary>
		/// Finds catalog entries for a pack size.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		IEnumerable<CatalogDataContract> SearchCatalogByPackSize(Guid packSizeUniqueId);

		/// <summary>
		/// Takes several UPCs and returns their inventory records in one call.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		CdmInventoryDataContract[] SearchInventoryByUpc(string[] upc);

		/// <summary>
		/// Inventory is matched by UPC. An existing record is updated; otherwise a new one is
		/// created.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractBase CreateOrUpdateInventoryByUpc(CdmInventoryDataContract inventory);

		/// <summary>
		/// A SKU is searched within one supplier, so the same SKU can exist for different
		/// suppliers.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		IEnumerable<CatalogDataContract> SearchCatalogBySku(Guid supplierUniqueId, string sku);

		/// <summary>
		/// offset and size have no defaults here, unlike the other page operations, so every caller
		/// must pass them.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<CatalogDataContract>> GetCatalogPageBySupplier(Guid supplierUniqueId, int offset, int size);

		#endregion

		#region CdmProductDataContract

		/// <summary>
		/// modifiedSince limits results to products changed after that time. search and language
		/// are optional filters.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractPage<CdmProductDataContract>> GetCdmProductsPage(string search = null, DateTime? modifiedSince = null, int offset = 0, int size = 20, string language = null);

		#endregion

		#region ClientSettingDataContract

		/// <summary>
		/// Reads the settings of a client, keyed by the client's unique identifier.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ClientSettingDataContract> ReadClientSetting(Guid clientUniqueId);

		/// <summary>
		/// Saves client settings. The contract itself carries the client it applies to.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> SaveClientSetting(ClientSettingDataContract dataContract);

		#endregion

		#region Application Settings

		/// <summary>
		/// Mobile app settings are keyed by user name, not by an identifier.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<MobileAppSettingDataContract> ReadMobileAppSetting(string userName);

		/// <summary>
		/// Saves mobile app settings. The contract itself carries the user name it applies to.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> SaveMobileAppSetting(MobileAppSettingDataContract dataContract);

		#endregion

		#region Shipment

		/// <summary>
		/// Creates a shipment and returns its identifier inside a response.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateShipment(Request<ShipmentDataContract> shipment);

		/// <summary>
		/// Updates an existing shipment.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateShipment(Request<ShipmentDataContract> shipment);

		/// <summary>
		/// Reads one shipment by the unique identifier carried in the DataContractBase.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<ShipmentDataContract> ReadShipment(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Lists the shipments of one invoice. An invoice can therefore have several shipments.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		IEnumerable<ShipmentDataContract> ReadInvoiceShipments(Guid invoiceUniqueId);

		#endregion Shipment

		#region AccountDataContract

		/// <summary>
		/// Creates an account for the specified client. An account is a projection of the current client and its info (end balance and details).
		/// </summary>
		/// <param name="id">The ID.</param>
		/// <param name="includeDetails">if set to <c>true</c> [include details].</param>
		/// <param name="detailsFromDate">The details from date.</param>
		/// <param name="detailsToDate">The details to date.</param>
		/// <returns></returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<AccountDataContract> ReadAccount(Guid id, bool includeDetails, DateTime? detailsFromDate, DateTime? detailsToDate);

		/// <summary>
		/// Both dates are nullable. A null date leaves that side of the range open.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<AccountStatementDataContract[]> ReadAccountStatements(Guid clientId, DateTime? detailsFromDate, DateTime? detailsToDate);

		#endregion

		#region Account external Info

		/// <summary>
		/// The DataContractBase carries the client unique identifier, not the identifier of the
		/// external info record itself.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<AccountExternalInfoDataContract> ReadAccountExternalInfoByClientUniqueId(Request<DataContractBase> dataContractBase);

		/// <summary>
		/// Creates the record if it does not exist, otherwise updates it.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> CreateOrUpdateAccountExternalInfo(Request<AccountExternalInfoDataContract> dataContract);

		/// <summary>
		/// Paged read of account external info with the usual offset and size rules.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		DataContractPage<AccountExternalInfoDataContract> ReadAccountExternalInfoesFilteredPage(int offset = 0, int size = 20);

		/// <summary>
		/// Here the DataContractBase carries the patient OID, not a client identifier.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<AccountExternalInfoDataContract> ReadAccountExternalInfoByPatientOID(Request<DataContractBase> dataContractBase);

		#endregion
	}
}
