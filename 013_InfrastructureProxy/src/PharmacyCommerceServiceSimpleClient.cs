/*
 * Client-side proxy that forwards pharmacy commerce operations to a service client resolved from a
 * Unity container, but only while the user context reports it is active. Each operation follows
 * the same sequence: check IsActive, let ServiceRepair.AutoRepair possibly replace the shared
 * _client, run the call through ServiceRepair.Execute with the payload wrapped in a Request<T>,
 * check IsActive again, then unwrap the response's DataContract. When the context is inactive
 * before or after the call, result-returning methods yield a default (Guid.Empty, null or false)
 * and void methods return silently. The _client field is the shared mutable state: it is passed by
 * ref so the repair helpers can swap it, and ResetUserContext replaces it after closing an open
 * channel.
 */
using System;
using System.Collections.Generic;
using Unity;

using System.ServiceModel;
using Infrastructure.Common;
using Infrastructure.Common.Service;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Common;
using Infrastructure.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Commerce;

namespace Infrastructure.Proxy
{
	public class PharmacyCommerceServiceSimpleClient : IPharmacyCommerceServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
	{
		#region Data Members
		/// <summary>
		/// The current service proxy. It is mutable because AutoRepair and Execute receive it by
		/// ref and may swap it, and ResetUserContext reassigns it; every operation reads it afresh,
		/// so a replacement takes effect on the next call.
		/// </summary>
		private IPharmacyCommerceService _client;
		/// <summary>
		/// Kept for the object's lifetime so a client can be resolved again on reset and handed to
		/// the repair helpers on every call.
		/// </summary>
		private readonly IUnityContainer _container;
		/// <summary>
		/// Resolved once in the constructor; its IsActive flag gates every operation in this class,
		/// checked both before and after each service round trip.
		/// </summary>
		private readonly IUserContextSensitive _userContextSensitive;
		#endregion
    
		#region Constructors
		/// <summary>
		/// Dependencies are resolved eagerly, so the container must hold registrations for
		/// IUserContextSensitive and IPharmacyCommerceService before construction, or resolution
		/// fails here rather than at the first call.
		/// </summary>
		public PharmacyCommerceServiceSimpleClient(IUnityContainer container)
		{
			_container = container;
			_userContextSensitive = _container.Resolve<IUserContextSensitive>();
			// _client still has its default null value at this point, so the initial client is
			// always created here.
			if (_client == null)
				InitializeClient();
		}
		#endregion

		#region Initialization
		/// <summary>
		/// Shared by construction and ResetUserContext; each call asks the container again, so
		/// whether a distinct proxy instance results depends on the container's lifetime
		/// registration for IPharmacyCommerceService.
		/// </summary>
		private void InitializeClient()
		{
			_client = _container.Resolve<IPharmacyCommerceService>();
		}
		#endregion

		#region Implementation of IEndPointAddress
		/// <summary>
		/// Passes straight through to the current _client and stores no copy, so after AutoRepair
		/// or ResetUserContext swaps the client, the getter returns whatever the new instance
		/// reports.
		/// </summary>
		public EndpointAddress EndPointAddress
		{
			get
			{
				// The cast requires the resolved service implementation to also implement
				// IEndPointAddress; otherwise both getter and setter throw InvalidCastException.
				return ((IEndPointAddress)_client).EndPointAddress;
			}
			set
			{
				((IEndPointAddress)_client).EndPointAddress = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Returns the UniqueId of the response contract. Guid.Empty comes back when the context is
		/// inactive before or after the call, so callers cannot tell that case apart from a server
		/// reply whose id is empty.
		/// </summary>
		public Guid CreateAdjustment(AdjustmentDataContract request)
		{
			// An inactive context short-circuits before any repair attempt or network traffic.
			if (!_userContextSensitive.IsActive)
				return Guid.Empty;
			
			// Runs before the call expression is built, so the method group on the next line is
			// bound to whichever client AutoRepair leaves in _client; passing by ref lets it
			// replace the field itself.
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			// Execute also receives _client by ref together with the container, so it can likewise
			// replace the client, while the delegate argument was bound to the instance held when
			// this line started.
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.CreateAdjustment, new Request<AdjustmentDataContract>() {DataContract = request});
			// Checked again because the context can turn inactive while the call is in flight; the
			// response, even a successful one, is then discarded and the default returned, though
			// any server-side effect has already happened.
			if (!_userContextSensitive.IsActive)
				return Guid.Empty;
			// A null DataContract in the response makes this dereference throw
			// NullReferenceException.
			return response.DataContract.UniqueId;
		}
		
		/// <summary>
		/// Same gate, repair, execute, gate sequence as CreateAdjustment, returning the response
		/// contract's UniqueId or Guid.Empty.
		/// </summary>
		public Guid CreateOrUpdateBusiness(BusinessDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return Guid.Empty;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.CreateOrUpdateBusiness, new Request<BusinessDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return Guid.Empty;
			return response.DataContract.UniqueId;
		}
		
		/// <summary>
		/// Nothing from the response reaches the caller, and an inactive context skips the call
		/// with no signal.
		/// </summary>
		public void CreateOrUpdateClientAddress(CreateOrUpdateClientAddressDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return;
				
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			// Unlike the result-returning operations, Execute receives a trailing false here, and
			// its return value is ignored.
			ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.CreateOrUpdateClientAddress, new Request<CreateOrUpdateClientAddressDataContract>() {DataContract = request}, false);
		}
		
		/// <summary>
		/// No second IsActive check follows the call, because there is no result to discard.
		/// </summary>
		public void CreateOrUpdateIndividual(IndividualDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return;
				
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.CreateOrUpdateIndividual, new Request<IndividualDataContract>() {DataContract = request}, false);
		}
		
		/// <summary>
		/// Takes a whole BusinessDataContract rather than just an id, and returns the UniqueId from
		/// the response, or Guid.Empty when inactive.
		/// </summary>
		public Guid DeleteBusiness(BusinessDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return Guid.Empty;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.DeleteBusiness, new Request<BusinessDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return Guid.Empty;
			return response.DataContract.UniqueId;
		}
		
		/// <summary>
		/// Has no caller-supplied input; a null result can come from an inactive context as well as
		/// from the response itself.
		/// </summary>
		public IEnumerable<InventoryOperationDataContract> GetAllInventoryOperations()
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			// A new EmptyDataContract is sent as the payload instead of null, keeping the
			// Request<T> shape the same as every other operation.
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.GetAllInventoryOperations, new Request<EmptyDataContract>() { DataContract = new EmptyDataContract() });
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Returns the service's sequence as received; no copying or filtering happens in this
		/// class.
		/// </summary>
		public IEnumerable<ProfitErrorsDataContract> GetProfitErrors(GetProfitErrorsDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.GetProfitErrors, new Request<GetProfitErrorsDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// An inactive context yields false, the same value as a genuine negative answer, so false
		/// alone does not show that the transaction has no receivables.
		/// </summary>
		public bool HasPrescriptionReceivablesByTxNumber(long request)
		{
			if (!_userContextSensitive.IsActive)
				return false;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			// The long transaction number itself is the Request<long> payload.
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.HasPrescriptionReceivablesByTxNumber, new Request<long>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return false;
			return response.DataContract;
		}
		
		/// <summary>
		/// Same shape as CreateAdjustment, returning the UniqueId from the response or Guid.Empty.
		/// </summary>
		public Guid ProcessInventoryAdjustment(ProcessInventoryAdjustmentDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return Guid.Empty;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ProcessInventoryAdjustment, new Request<ProcessInventoryAdjustmentDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return Guid.Empty;
			return response.DataContract.UniqueId;
		}
		
		/// <summary>
		/// If the context goes inactive while this call runs, the server has already answered yet
		/// the caller still receives Guid.Empty.
		/// </summary>
		public Guid ProcessPrescription(PrescriptionServiceDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return Guid.Empty;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ProcessPrescription, new Request<PrescriptionServiceDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return Guid.Empty;
			return response.DataContract.UniqueId;
		}
		
		/// <summary>
		/// The whole input sequence travels in one request, and results come back typed only as
		/// DataContractBase, so callers must inspect each element's concrete type.
		/// </summary>
		public IEnumerable<DataContractBase> ProcessPrescriptionReceivables(IEnumerable<PrescriptionReceivableDataContract> request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ProcessPrescriptionReceivables, new Request<IEnumerable<PrescriptionReceivableDataContract>>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Shares ReadSalesDataContract with ReadSalesDetails, ReadSalesDetailsByGroup and
		/// ReadSalesTotals; only the service operation invoked differs.
		/// </summary>
		public IEnumerable<SalesDetailsDataContract> ReadAuditSalesDetails(ReadSalesDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadAuditSalesDetails, new Request<ReadSalesDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Returns SalesDetailsDataContract elements, the same element type as the other
		/// sales-detail reads, or null when inactive.
		/// </summary>
		public IEnumerable<SalesDetailsDataContract> ReadExpensivePrescriptionList(ReadExpensivePrescriptionListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadExpensivePrescriptionList, new Request<ReadExpensivePrescriptionListDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// A Guid.Empty argument is forwarded unchanged; this class performs no argument validation
		/// on any operation.
		/// </summary>
		public IndividualDataContract ReadIndividualByPatientOID(Guid request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadIndividualByPatientOID, new Request<Guid>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// The Guid is sent as the Request&lt;Guid&gt; payload; null is returned when inactive.
		/// </summary>
		public IEnumerable<ItemDataContract> ReadItemsByPrescriptionService(Guid request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadItemsByPrescriptionService, new Request<Guid>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Result element type is SalesDetailsDataContract, shared with the sales-detail reads.
		/// </summary>
		public IEnumerable<SalesDetailsDataContract> ReadPaymentSummary(ReadPaymentSummaryDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadPaymentSummary, new Request<ReadPaymentSummaryDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Returns an array rather than an IEnumerable, matching the response type of the service
		/// operation; null when inactive.
		/// </summary>
		public ProductStatisticalDataContract[] ReadProductStatisticals(ReadProductStatisticalDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadProductStatisticals, new Request<ReadProductStatisticalDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Takes the same request type as ReadProductStatisticals but invokes the details operation
		/// and returns its array.
		/// </summary>
		public ProductStatisticalDetailsDataContract[] ReadProductStatisticalsDetails(ReadProductStatisticalDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadProductStatisticalsDetails, new Request<ReadProductStatisticalDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}

		/// <summary>
		/// Sequence result passed through unchanged, or null when inactive.
		/// </summary>
		public IEnumerable<SalesComparativeStatisticsDataContract> ReadSalesComparativeStatistics(ReadSalesComparativeStatisticsDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadSalesComparativeStatistics, new Request<ReadSalesComparativeStatisticsDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Same pattern: payload wrapped in Request&lt;T&gt;, result unwrapped from DataContract.
		/// </summary>
		public IEnumerable<SalesCountPerHourDataContract> ReadSalesCountPerHour(ReadSalesCountPerHourDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadSalesCountPerHour, new Request<ReadSalesCountPerHourDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Separate request and result types from ReadSalesCountPerHour, though the call sequence
		/// is identical.
		/// </summary>
		public IEnumerable<SalesCountPerHourWithPricingDataContract> ReadSalesCountPerHourWithPricing(ReadSalesCountPerHourWithPricingDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadSalesCountPerHourWithPricing, new Request<ReadSalesCountPerHourWithPricingDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Null here can mean an inactive context or a null DataContract in the response.
		/// </summary>
		public IEnumerable<SalesDetailsDataContract> ReadSalesDetails(ReadSalesDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadSalesDetails, new Request<ReadSalesDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Same input type as ReadSalesDetails; only the invoked service operation differs.
		/// </summary>
		public IEnumerable<SalesDetailsDataContract> ReadSalesDetailsByGroup(ReadSalesDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadSalesDetailsByGroup, new Request<ReadSalesDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Uses ReadSalesForThirdPartyDataContract, the same request type as
		/// ReadSalesTotalsForThirdParty.
		/// </summary>
		public IEnumerable<SalesDetailsDataContract> ReadSalesDetailsForThirdParty(ReadSalesForThirdPartyDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadSalesDetailsForThirdParty, new Request<ReadSalesForThirdPartyDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Returns a single summary object rather than a sequence, or null when inactive.
		/// </summary>
		public SummarySalesTotalsDataContract ReadSalesTotals(ReadSalesDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadSalesTotals, new Request<ReadSalesDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Returns a sequence of SalesTotalsDataContract, unlike ReadSalesTotals, which returns a
		/// single summary.
		/// </summary>
		public IEnumerable<SalesTotalsDataContract> ReadSalesTotalsForThirdParty(ReadSalesForThirdPartyDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadSalesTotalsForThirdParty, new Request<ReadSalesForThirdPartyDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Returns the result sequence from the response, or null when inactive.
		/// </summary>
		public IEnumerable<ReadTransactionCreationDatesResultDataContract> ReadTransactionCreationDates(ReadTransactionCreationDatesDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadTransactionCreationDates, new Request<ReadTransactionCreationDatesDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Sequence result passed through unchanged, or null when inactive.
		/// </summary>
		public IEnumerable<TransactionHistoryDataContract> ReadTransactionHistory(ReadTransactionHistoryDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.ReadTransactionHistory, new Request<ReadTransactionHistoryDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// An update operation that still returns a result contract, so it keeps the second
		/// IsActive check and may discard a completed update's result.
		/// </summary>
		public UpdateProfitsResultDataContract UpdateProfits(UpdateProfitsDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			var response = ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.UpdateProfits, new Request<UpdateProfitsDataContract>() {DataContract = request});
			if (!_userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		
		/// <summary>
		/// Void update: passes false to Execute like the other void operations and gives no
		/// indication when skipped.
		/// </summary>
		public void UpdateServiceTransactionDates(UpdateServiceTransactionDatesDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return;
				
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.UpdateServiceTransactionDates, new Request<UpdateServiceTransactionDatesDataContract>() {DataContract = request}, false);
		}
		
		/// <summary>
		/// Same as UpdateServiceTransactionDates, for a different service operation and request
		/// type.
		/// </summary>
		public void UpdateTransactionsCreationDate(UpdateTransactionsCreationDateDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return;
				
			ServiceRepair<IPharmacyCommerceService>.AutoRepair(ref _client, _container);
			ServiceRepair<IPharmacyCommerceService>.Execute(ref _client, _container, _client.UpdateTransactionsCreationDate, new Request<UpdateTransactionsCreationDateDataContract>() {DataContract = request}, false);
		}
		
		/// <summary>
		/// Closes the connection of the channel and creates a new client
		/// </summary>
		public void ResetUserContext()
		{
			// Only an open channel is closed and replaced; a client in the Created, Faulted or
			// Closed state is left as it is. The cast requires the resolved client to be a WCF
			// ICommunicationObject.
			if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
			{
				((ICommunicationObject)_client).Close();
				// Reached only if Close completes without throwing; the replacement is resolved
				// from the same container as in the constructor.
				InitializeClient();
			}
		}
	}
}
