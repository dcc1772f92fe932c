/*
 * Forwards a set of commerce operations to a remote service over a channel provided by the generic
 * CredentialChannel base. Each operation method pairs the same-named method of Channel with the
 * caller's request and passes both to the inherited Execute, returning its result unchanged, so
 * the typed wrappers hold no logic or state of their own. The constructor only hands its two
 * dependencies to the base. EndPointAddress reads and writes the base's Endpoint address directly,
 * so changing it changes that Endpoint.
 */
namespace Infrastructure.Proxy
{
    using System;
    using Common.Interfaces;
    using Common.Service;
    using DataContract;
    using DataContract.Common;
    using DataContract.Commerce;
    using DataContract.Message;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Interface;
    /// <summary>
    /// Internal, so only code in this assembly can construct it; outside callers reach it through
    /// the implemented interfaces. The class declares no fields; everything it uses (Channel,
    /// Endpoint, Execute) comes from the base.
    /// </summary>
    internal class PharmacyCommerceServiceClient : CredentialChannel<IPharmacyCommerceServiceClientChannel>, IEndPointAddress, IPharmacyCommerceService, IRequestResponseService
    {
        /// <summary>
        /// The factory delegate is passed to the base without being invoked here, so constructing
        /// this client does not itself produce an IServiceCallManager.
        /// </summary>
        public PharmacyCommerceServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        /// <summary>
        /// A pass-through with no backing field: a value set here is stored on Endpoint, and a
        /// later get returns whatever Endpoint.Address holds at that moment.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get { return Endpoint.Address; }
            set { Endpoint.Address = value; }
        }

        public Response<DataContractBase> CreateAdjustment(Request<AdjustmentDataContract> request)
        {
            // Channel is read when this line runs, and the method group Channel.CreateAdjustment
            // becomes a delegate bound to that channel instance. The explicit type arguments must
            // match that channel method's parameter and return types, or the call does not
            // compile.
            return Execute<Request<AdjustmentDataContract>, Response<DataContractBase>>(Channel.CreateAdjustment, request);
        }

        public Response<DataContractBase> CreateOrUpdateBusiness(Request<BusinessDataContract> request)
        {
            // Shares the request type BusinessDataContract with DeleteBusiness; only the channel
            // method passed to Execute differs.
            return Execute<Request<BusinessDataContract>, Response<DataContractBase>>(Channel.CreateOrUpdateBusiness, request);
        }

        public Response<EmptyDataContract> CreateOrUpdateClientAddress(Request<CreateOrUpdateClientAddressDataContract> request)
        {
            // Returns Response<EmptyDataContract>, so a caller gets the response wrapper with no
            // payload, unlike CreateAdjustment's DataContractBase result.
            return Execute<Request<CreateOrUpdateClientAddressDataContract>, Response<EmptyDataContract>>(Channel.CreateOrUpdateClientAddress, request);
        }

        public Response<EmptyDataContract> CreateOrUpdateIndividual(Request<IndividualDataContract> request)
        {
            return Execute<Request<IndividualDataContract>, Response<EmptyDataContract>>(Channel.CreateOrUpdateIndividual, request);
        }

        public Response<DataContractBase> DeleteBusiness(Request<BusinessDataContract> request)
        {
            // Same request and response types as CreateOrUpdateBusiness. If the wrong channel
            // method group were swapped in here, it would still compile and would silently call
            // the other operation.
            return Execute<Request<BusinessDataContract>, Response<DataContractBase>>(Channel.DeleteBusiness, request);
        }

        public Response<IEnumerable<InventoryOperationDataContract>> GetAllInventoryOperations(Request<EmptyDataContract> request)
        {
            // The request wraps EmptyDataContract, so the caller sends the wrapper with no
            // operation-specific input.
            return Execute<Request<EmptyDataContract>, Response<IEnumerable<InventoryOperationDataContract>>>(Channel.GetAllInventoryOperations, request);
        }

        public Response<IEnumerable<ProfitErrorsDataContract>> GetProfitErrors(Request<GetProfitErrorsDataContract> request)
        {
            return Execute<Request<GetProfitErrorsDataContract>, Response<IEnumerable<ProfitErrorsDataContract>>>(Channel.GetProfitErrors, request);
        }

        public Response<bool> HasPrescriptionReceivablesByTxNumber(Request<long> request)
        {
            // The request payload is a bare long rather than a data contract, and the result is a
            // Response<bool>.
            return Execute<Request<long>, Response<bool>>(Channel.HasPrescriptionReceivablesByTxNumber, request);
        }

        public Response<DataContractBase> ProcessInventoryAdjustment(Request<ProcessInventoryAdjustmentDataContract> request)
        {
            return Execute<Request<ProcessInventoryAdjustmentDataContract>, Response<DataContractBase>>(Channel.ProcessInventoryAdjustment, request);
        }

        public Response<DataContractBase> ProcessPrescription(Request<PrescriptionServiceDataContract> request)
        {
            return Execute<Request<PrescriptionServiceDataContract>, Response<DataContractBase>>(Channel.ProcessPrescription, request);
        }

        public Response<IEnumerable<DataContractBase>> ProcessPrescriptionReceivables(Request<IEnumerable<PrescriptionReceivableDataContract>> request)
        {
            // Sends a whole sequence in one request and gets a sequence of DataContractBase back
            // in one response, rather than one call per item.
            return Execute<Request<IEnumerable<PrescriptionReceivableDataContract>>, Response<IEnumerable<DataContractBase>>>(Channel.ProcessPrescriptionReceivables, request);
        }

        public Response<IEnumerable<SalesDetailsDataContract>> ReadAuditSalesDetails(Request<ReadSalesDataContract> request)
        {
            // One of four methods taking Request<ReadSalesDataContract>, along with
            // ReadSalesDetails, ReadSalesDetailsByGroup and ReadSalesTotals. The same request
            // object can be passed to any of them; only the channel method differs.
            return Execute<Request<ReadSalesDataContract>, Response<IEnumerable<SalesDetailsDataContract>>>(Channel.ReadAuditSalesDetails, request);
        }
        public Response<IEnumerable<SalesDetailsDataContract>> ReadExpensivePrescriptionList(Request<ReadExpensivePrescriptionListDataContract> request)
        {
            // Has its own request type but returns the same SalesDetailsDataContract sequence as
            // the sales-detail reads.
            return Execute<Request<ReadExpensivePrescriptionListDataContract>, Response<IEnumerable<SalesDetailsDataContract>>>(Channel.ReadExpensivePrescriptionList, request);
        }

       

        public Response<IndividualDataContract> ReadIndividualByPatientOID(Request<Guid> request)
        {
            // The lookup key is a Guid passed directly as the request payload.
            // ReadItemsByPrescriptionService uses the same Request<Guid> shape.
            return Execute<Request<Guid>, Response<IndividualDataContract>>(Channel.ReadIndividualByPatientOID, request);
        }

        public Response<IEnumerable<ItemDataContract>> ReadItemsByPrescriptionService(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<IEnumerable<ItemDataContract>>>(Channel.ReadItemsByPrescriptionService, request);
        }

       

        public Response<IEnumerable<SalesDetailsDataContract>> ReadPaymentSummary(Request<ReadPaymentSummaryDataContract> request)
        {
            // Also returns SalesDetailsDataContract items, the element type used by the
            // sales-detail reads.
            return Execute<Request<ReadPaymentSummaryDataContract>, Response<IEnumerable<SalesDetailsDataContract>>>(Channel.ReadPaymentSummary, request);
        }

        public Response<ProductStatisticalDataContract[]> ReadProductStatisticals(Request<ReadProductStatisticalDataContract> request)
        {
            // Returns an array rather than an IEnumerable, and uses the same request type as
            // ReadProductStatisticalsDetails.
            return Execute<Request<ReadProductStatisticalDataContract>, Response<ProductStatisticalDataContract[]>>(Channel.ReadProductStatisticals, request);
        }

        public Response<ProductStatisticalDetailsDataContract[]> ReadProductStatisticalsDetails(Request<ReadProductStatisticalDataContract> request)
        {
            // Takes the same ReadProductStatisticalDataContract as ReadProductStatisticals but
            // returns the details contract array instead.
            return Execute<Request<ReadProductStatisticalDataContract>, Response<ProductStatisticalDetailsDataContract[]>>(Channel.ReadProductStatisticalsDetails, request);
        }

        public Response<IEnumerable<SalesComparativeStatisticsDataContract>> ReadSalesComparativeStatistics(Request<ReadSalesComparativeStatisticsDataContract> request)
        {
            return Execute<Request<ReadSalesComparativeStatisticsDataContract>, Response<IEnumerable<SalesComparativeStatisticsDataContract>>>(Channel.ReadSalesComparativeStatistics, request);
        }

        public Response<IEnumerable<SalesCountPerHourDataContract>> ReadSalesCountPerHour(Request<ReadSalesCountPerHourDataContract> request)
        {
            return Execute<Request<ReadSalesCountPerHourDataContract>, Response<IEnumerable<SalesCountPerHourDataContract>>>(Channel.ReadSalesCountPerHour, request);
        }

        public Response<IEnumerable<SalesCountPerHourWithPricingDataContract>> ReadSalesCountPerHourWithPricing(Request<ReadSalesCountPerHourWithPricingDataContract> request)
        {
            return Execute<Request<ReadSalesCountPerHourWithPricingDataContract>, Response<IEnumerable<SalesCountPerHourWithPricingDataContract>>>(Channel.ReadSalesCountPerHourWithPricing, request);
        }

        public Response<IEnumerable<SalesDetailsDataContract>> ReadSalesDetails(Request<ReadSalesDataContract> request)
        {
            // Identical in signature to ReadSalesDetailsByGroup and ReadAuditSalesDetails. The
            // three differ only in which channel operation Execute invokes.
            return Execute<Request<ReadSalesDataContract>, Response<IEnumerable<SalesDetailsDataContract>>>(Channel.ReadSalesDetails, request);
        }

        public Response<IEnumerable<SalesDetailsDataContract>> ReadSalesDetailsByGroup(Request<ReadSalesDataContract> request)
        {
            return Execute<Request<ReadSalesDataContract>, Response<IEnumerable<SalesDetailsDataContract>>>(Channel.ReadSalesDetailsByGroup, request);
        }

        public Response<IEnumerable<SalesDetailsDataContract>> ReadSalesDetailsForThirdParty(Request<ReadSalesForThirdPartyDataContract> request)
        {
            // Uses ReadSalesForThirdPartyDataContract, the request type shared with
            // ReadSalesTotalsForThirdParty.
            return Execute<Request<ReadSalesForThirdPartyDataContract>, Response<IEnumerable<SalesDetailsDataContract>>>(Channel.ReadSalesDetailsForThirdParty, request);
        }

        public Response<SummarySalesTotalsDataContract> ReadSalesTotals(Request<ReadSalesDataContract> request)
        {
            // Unlike the other ReadSalesDataContract methods, returns a single
            // SummarySalesTotalsDataContract rather than a sequence.
            return Execute<Request<ReadSalesDataContract>, Response<SummarySalesTotalsDataContract>>(Channel.ReadSalesTotals, request);
        }

        public Response<IEnumerable<SalesTotalsDataContract>> ReadSalesTotalsForThirdParty(Request<ReadSalesForThirdPartyDataContract> request)
        {
            // Takes the same request type as ReadSalesDetailsForThirdParty but yields a sequence
            // of SalesTotalsDataContract rather than a single summary like ReadSalesTotals.
            return Execute<Request<ReadSalesForThirdPartyDataContract>, Response<IEnumerable<SalesTotalsDataContract>>>(Channel.ReadSalesTotalsForThirdParty, request);
        }

        public Response<IEnumerable<ReadTransactionCreationDatesResultDataContract>> ReadTransactionCreationDates(Request<ReadTransactionCreationDatesDataContract> request)
        {
            return Execute<Request<ReadTransactionCreationDatesDataContract>, Response<IEnumerable<ReadTransactionCreationDatesResultDataContract>>>(Channel.ReadTransactionCreationDates, request);
        }

        public Response<IEnumerable<TransactionHistoryDataContract>> ReadTransactionHistory(Request<ReadTransactionHistoryDataContract> request)
        {
            return Execute<Request<ReadTransactionHistoryDataContract>, Response<IEnumerable<TransactionHistoryDataContract>>>(Channel.ReadTransactionHistory, request);
        }

        public Response<UpdateProfitsResultDataContract> UpdateProfits(Request<UpdateProfitsDataContract> request)
        {
            // One of the few operations whose response carries a dedicated result contract,
            // UpdateProfitsResultDataContract, rather than EmptyDataContract or DataContractBase.
            return Execute<Request<UpdateProfitsDataContract>, Response<UpdateProfitsResultDataContract>>(Channel.UpdateProfits, request);
        }

        public Response<EmptyDataContract> UpdateServiceTransactionDates(Request<UpdateServiceTransactionDatesDataContract> request)
        {
            // Returns Response<EmptyDataContract>, so only the response wrapper comes back, with
            // no payload.
            return Execute<Request<UpdateServiceTransactionDatesDataContract>, Response<EmptyDataContract>>(Channel.UpdateServiceTransactionDates, request);
        }

        public Response<EmptyDataContract> UpdateTransactionsCreationDate(Request<UpdateTransactionsCreationDateDataContract> request)
        {
            // Like UpdateServiceTransactionDates, it returns only an empty payload. Its request
            // contract is separate, so the two cannot be called with the same request object.
            return Execute<Request<UpdateTransactionsCreationDateDataContract>, Response<EmptyDataContract>>(Channel.UpdateTransactionsCreationDate, request);
        }
    }
}
