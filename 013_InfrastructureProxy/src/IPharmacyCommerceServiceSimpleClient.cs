/*
 * Describes, as a WCF service contract, the calls a client can make on the remote
 * PharmacyCommerceService. Each interface method becomes one SOAP request: the argument is
 * serialized as the message body, and the service picks the handler from the Action header. The
 * return value is then read back from the reply. Nothing runs here; a channel or proxy built over
 * the interface does the sending. No operation sets IsOneWay, so each call, the void ones
 * included, waits until the reply or a fault comes back.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Commerce;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Name and Namespace, not the interface name, fix the contract identity on the wire, so the
    /// interface can be renamed but these two strings must match the service; the Action strings
    /// below are written out in full rather than derived from them.
    /// </summary>
    [ServiceContract(Name = "PharmacyCommerceService", Namespace = "http://Infrastructure.Services.Contract")]
    public interface IPharmacyCommerceServiceSimpleClient
    {
        /// <summary>
        /// The method name and the parameter name request form the body wrapper elements the
        /// service reads, so renaming either breaks the exchange even though the Action string
        /// stays the same.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ProcessInventoryAdjustment",
            ReplyAction = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ProcessInventoryAdjustmentResponse")]
        Guid ProcessInventoryAdjustment(ProcessInventoryAdjustmentDataContract request);

        /// <summary>
        /// Same shape as the inventory call: one data contract in, one Guid out; a fault raised by
        /// the service reaches the caller as a FaultException rather than as a default Guid.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ProcessPrescription",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ProcessPrescriptionResponse")]
        Guid ProcessPrescription(PrescriptionServiceDataContract request);
        
        /// <summary>
        /// Sends the whole sequence in one message and gets back elements typed only as the
        /// DataContractBase base class; callers must test each element's runtime type, and a
        /// derived type can only be deserialized if the serializer knows it as a known type.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ProcessPrescriptionReceivables",
            ReplyAction = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ProcessPrescriptionReceivablesResponse")]
        IEnumerable<DataContractBase> ProcessPrescriptionReceivables(IEnumerable<PrescriptionReceivableDataContract> request);

        /// <summary>
        /// CreateOrUpdateBusiness and DeleteBusiness take the same BusinessDataContract type, so
        /// one instance can feed either call; only the Action decides which one the service runs.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/CreateOrUpdateBusiness",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/CreateOrUpdateBusinessResponse")]
        Guid CreateOrUpdateBusiness(BusinessDataContract request);

        /// <summary>
        /// Void but still request-reply: the caller waits for an empty reply message, so an error
        /// on the service side is still reported to this call.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/CreateOrUpdateIndividual",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/CreateOrUpdateIndividualResponse")]
        void CreateOrUpdateIndividual(IndividualDataContract request);

        /// <summary>
        /// The argument is a dedicated request contract type, so adding a field means changing that
        /// type on both the client and the service.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/CreateOrUpdateClientAddress",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/CreateOrUpdateClientAddressResponse")]
        void CreateOrUpdateClientAddress(CreateOrUpdateClientAddressDataContract request);

        /// <summary>
        /// Unlike the void writes above, this delete returns a Guid, taken from whatever the
        /// service places in the reply.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/DeleteBusiness",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/DeleteBusinessResponse")]
        Guid DeleteBusiness(BusinessDataContract request);

        /// <summary>
        /// ReadSalesDetailsForThirdParty and ReadSalesTotalsForThirdParty accept the same
        /// ReadSalesForThirdPartyDataContract, so a single request object can fetch both the detail
        /// rows and the totals for one query.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesDetailsForThirdParty",
            ReplyAction = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesDetailsForThirdPartyResponse")]
        IEnumerable<SalesDetailsDataContract> ReadSalesDetailsForThirdParty(ReadSalesForThirdPartyDataContract request);

        [OperationContract(Action = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesTotalsForThirdParty",
            ReplyAction = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesTotalsForThirdPartyResponse")]
        IEnumerable<SalesTotalsDataContract> ReadSalesTotalsForThirdParty(ReadSalesForThirdPartyDataContract request);

        /// <summary>
        /// ReadSalesTotals, ReadSalesDetails, ReadSalesDetailsByGroup and ReadAuditSalesDetails all
        /// take ReadSalesDataContract; only this one returns a single summary object instead of a
        /// sequence.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesTotals",
            ReplyAction = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesTotalsResponse")]
        SummarySalesTotalsDataContract ReadSalesTotals(ReadSalesDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadTransactionHistory",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadTransactionHistoryResponse")]
        IEnumerable<TransactionHistoryDataContract> ReadTransactionHistory(ReadTransactionHistoryDataContract request);
        
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesDetails",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesDetailsResponse")]
        IEnumerable<SalesDetailsDataContract> ReadSalesDetails(ReadSalesDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesDetailsByGroup",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesDetailsByGroupResponse")]
        IEnumerable<SalesDetailsDataContract> ReadSalesDetailsByGroup(ReadSalesDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadAuditSalesDetails",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadAuditSalesDetailsResponse")]
        IEnumerable<SalesDetailsDataContract> ReadAuditSalesDetails(ReadSalesDataContract request);

        /// <summary>
        /// ReadPaymentSummary and ReadExpensivePrescriptionList return the same
        /// SalesDetailsDataContract element type as the sales detail reads, but each has its own
        /// request contract.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadPaymentSummary",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadPaymentSummaryResponse")]
        IEnumerable<SalesDetailsDataContract> ReadPaymentSummary(ReadPaymentSummaryDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadExpensivePrescriptionList",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadExpensivePrescriptionListResponse")]
        IEnumerable<SalesDetailsDataContract> ReadExpensivePrescriptionList(ReadExpensivePrescriptionListDataContract request);

        /// <summary>
        /// The bare Guid is sent as the body part named request; being a value type it cannot be
        /// null, so each call carries some identifier.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadIndividualByPatientOID",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadIndividualByPatientOIDResponse")]
        IndividualDataContract ReadIndividualByPatientOID(Guid request);

        /// <summary>
        /// These two statistics reads take the same request type but declare arrays instead of
        /// IEnumerable; on the wire both forms are plain collections, so the choice only changes
        /// the client-side type.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadProductStatisticals",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadProductStatisticalsResponse")]
        ProductStatisticalDataContract[] ReadProductStatisticals(ReadProductStatisticalDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadProductStatisticalsDetails",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadProductStatisticalsDetailsResponse")]
        ProductStatisticalDetailsDataContract[] ReadProductStatisticalsDetails(ReadProductStatisticalDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesComparativeStatistics",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesComparativeStatisticsResponse")]
        IEnumerable<SalesComparativeStatisticsDataContract> ReadSalesComparativeStatistics(
            ReadSalesComparativeStatisticsDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadItemsByPrescriptionService",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadItemsByPrescriptionServiceResponse")]
        IEnumerable<ItemDataContract> ReadItemsByPrescriptionService(Guid request);

        /// <summary>
        /// Hourly counts use their own request contract; the pricing variant below has separate
        /// request and result types.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesCountPerHour",
            ReplyAction = "http://Infrastructure.Services.Contract/PharmacyCommerceService/ReadSalesCountPerHourResponse")]
        IEnumerable<SalesCountPerHourDataContract> ReadSalesCountPerHour(ReadSalesCountPerHourDataContract request);

        /// <summary>
        /// This Action and ReplyAction carry the Infrastructure.WCF.Services.Contract prefix rather
        /// than the contract namespace; the service dispatches on the exact Action string, so the
        /// value must stay identical to the one the service declares.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.WCF.Services.Contract/PharmacyCommerceService/ReadSalesCountPerHourWithPricing",
            ReplyAction="http://Infrastructure.WCF.Services.Contract/PharmacyCommerceService/ReadSalesCountPerHourWithPricingResponse")]
        IEnumerable<SalesCountPerHourWithPricingDataContract> ReadSalesCountPerHourWithPricing(ReadSalesCountPerHourWithPricingDataContract request);

        /// <summary>
        /// Uses the same Infrastructure.WCF prefix as the previous operation; the two update calls
        /// that follow each use their own request contract and return nothing.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.WCF.Services.Contract/PharmacyCommerceService/ReadTransactionCreationDates",
            ReplyAction="http://Infrastructure.WCF.Services.Contract/PharmacyCommerceService/ReadTransactionCreationDatesResponse")]
        IEnumerable<ReadTransactionCreationDatesResultDataContract> ReadTransactionCreationDates(ReadTransactionCreationDatesDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/UpdateTransactionsCreationDate",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/UpdateTransactionsCreationDateResponse")]
        void UpdateTransactionsCreationDate(UpdateTransactionsCreationDateDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/UpdateServiceTransactionDates",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/UpdateServiceTransactionDatesResponse")]
        void UpdateServiceTransactionDates(UpdateServiceTransactionDatesDataContract request);

        /// <summary>
        /// Returns a result contract rather than void, so the outcome of the update travels back in
        /// the reply.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/UpdateProfits",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/UpdateProfitsResponse")]
        UpdateProfitsResultDataContract UpdateProfits(UpdateProfitsDataContract request);

        /// <summary>
        /// Takes no argument, so the request body is an empty wrapper, and the whole operation list
        /// is returned in one reply.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/GetAllInventoryOperations",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/GetAllInventoryOperationsResponse")]
        IEnumerable<InventoryOperationDataContract> GetAllInventoryOperations();

        [OperationContract(Action = "http://Infrastructure.Services.Contract/PharmacyCommerceService/CreateAdjustment",
            ReplyAction = "http://Infrastructure.Services.Contract/PharmacyCommerceService/CreateAdjustmentResponse")]
        Guid CreateAdjustment(AdjustmentDataContract request);

        /// <summary>
        /// The profit error read has its own request contract, and its results arrive as a
        /// sequence.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/GetProfitErrors",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/GetProfitErrorsResponse")]
        IEnumerable<ProfitErrorsDataContract> GetProfitErrors(GetProfitErrorsDataContract request);

        /// <summary>
        /// The long is sent as the request part, and the bool answer is the only content of the
        /// reply.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PharmacyCommerceService/HasPrescriptionReceivablesByTxNumber",
            ReplyAction="http://Infrastructure.Services.Contract/PharmacyCommerceService/HasPrescriptionReceivablesByTxNumberResponse")]
        bool HasPrescriptionReceivablesByTxNumber(long request);
    }
}
