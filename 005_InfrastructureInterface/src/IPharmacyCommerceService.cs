/*
 * Defines the WCF contract through which clients submit prescriptions, inventory adjustments,
 * receivables and customer records, and request sales, profit, product and transaction reports.
 * Each operation takes its input wrapped in a Request<T> and returns its result wrapped in a
 * Response<T>, so calls that need no input still pass an empty envelope. The operations are
 * separate request/response calls, and the contract declares no shared state between them and no
 * required call order. Several report operations share one filter contract and differ only in the
 * shape of the rows they return.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Commerce;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;


namespace Infrastructure.Interface
{
    /// <summary>
    /// Request/response contract for prescriptions, stock, sales reports and customer records.
    /// Every operation declares ValidationJalsavanError as its fault, so a client can only catch that
    /// fault type as typed; other server errors reach it as general faults.
    /// </summary>
    [ServiceContract]
    [Binding(BindingAttribute.BindingType.CyvivexServiceBindingExtremeFields)]
    public interface IPharmacyCommerceService : IRequestResponseService
    {
        /// <summary>
        /// The result is typed only as the base DataContractBase, so a caller has to check its
        /// runtime type to use anything more specific.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ProcessPrescription(Request<PrescriptionServiceDataContract> prescription);

        /// <summary>
        /// Takes a ProcessInventoryAdjustmentDataContract, a different input type from the
        /// AdjustmentDataContract that CreateAdjustment takes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ProcessInventoryAdjustment(Request<ProcessInventoryAdjustmentDataContract> request);

        /// <summary>
        /// Handles a batch in one call: the request carries a sequence of receivables and the
        /// response a sequence of DataContractBase results.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<DataContractBase>> ProcessPrescriptionReceivables(Request<IEnumerable<PrescriptionReceivableDataContract>> receivables);

        /// <summary>
        /// Looks up by a numeric transaction number and answers only yes or no, without returning
        /// the receivables themselves.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> HasPrescriptionReceivablesByTxNumber(Request<long> txNumber);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateAdjustment(Request<AdjustmentDataContract> adjustment);

        /// <summary>
        /// Keyed by a Guid alone; the response is a sequence of items, which may be empty.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ItemDataContract>> ReadItemsByPrescriptionService(Request<Guid> request);

        /// <summary>
        /// Needs no input, but still takes a Request&lt;EmptyDataContract&gt;, so its signature
        /// matches the envelope every other operation uses.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<InventoryOperationDataContract>> GetAllInventoryOperations(Request<EmptyDataContract> dummy);

        /// <summary>
        /// ReadSalesDetails, ReadAuditSalesDetails, ReadSalesDetailsByGroup and ReadSalesTotals all
        /// take the same ReadSalesDataContract filter; the first three return detail rows and
        /// ReadSalesTotals returns one summary.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SalesDetailsDataContract>> ReadSalesDetails(Request<ReadSalesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<TransactionHistoryDataContract>> ReadTransactionHistory(Request<ReadTransactionHistoryDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SalesDetailsDataContract>> ReadAuditSalesDetails(Request<ReadSalesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SalesDetailsDataContract>> ReadSalesDetailsByGroup(Request<ReadSalesDataContract> request);

        /// <summary>
        /// The third-party filter contract is also used by ReadSalesTotalsForThirdParty, which
        /// returns a list of totals rows rather than a single summary.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SalesDetailsDataContract>> ReadSalesDetailsForThirdParty(Request<ReadSalesForThirdPartyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SalesComparativeStatisticsDataContract>> ReadSalesComparativeStatistics(Request<ReadSalesComparativeStatisticsDataContract> request);

        /// <summary>
        /// Returns the same SalesDetailsDataContract rows as the other sales reads but has its own
        /// filter contract, as does ReadPaymentSummary.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SalesDetailsDataContract>> ReadExpensivePrescriptionList(Request<ReadExpensivePrescriptionListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SalesDetailsDataContract>> ReadPaymentSummary(Request<ReadPaymentSummaryDataContract> request);

        /// <summary>
        /// Reads profit error rows for a filter; UpdateProfits further down reports its outcome in
        /// its own result contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ProfitErrorsDataContract>> GetProfitErrors(Request<GetProfitErrorsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SummarySalesTotalsDataContract> ReadSalesTotals(Request<ReadSalesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SalesTotalsDataContract>> ReadSalesTotalsForThirdParty(Request<ReadSalesForThirdPartyDataContract> request);

        /// <summary>
        /// Hourly counts come in two variants, each with its own filter and row contracts; the
        /// pricing variant returns a different row type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SalesCountPerHourDataContract>> ReadSalesCountPerHour(Request<ReadSalesCountPerHourDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SalesCountPerHourWithPricingDataContract>> ReadSalesCountPerHourWithPricing(Request<ReadSalesCountPerHourWithPricingDataContract> request);

        /// <summary>
        /// Creates or updates in one call and returns only an empty contract, so the caller gets no
        /// result data back, unlike CreateOrUpdateBusiness.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> CreateOrUpdateIndividual(Request<IndividualDataContract> individual);

        /// <summary>
        /// Looks up an individual by the patient's Guid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IndividualDataContract> ReadIndividualByPatientOID(Request<Guid> patientOid);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateOrUpdateBusiness(Request<BusinessDataContract> business);

        /// <summary>
        /// Both product statistical reads take the same filter and return arrays rather than
        /// sequences; this one returns ProductStatisticalDataContract rows and the next returns
        /// detail rows.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductStatisticalDataContract[]> ReadProductStatisticals(Request<ReadProductStatisticalDataContract> readProductStatisticalDataContract);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductStatisticalDetailsDataContract[]> ReadProductStatisticalsDetails(Request<ReadProductStatisticalDataContract> readProductStatisticalDataContract);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> CreateOrUpdateClientAddress(Request<CreateOrUpdateClientAddressDataContract> dataContract);

        /// <summary>
        /// Takes the whole business contract rather than a key alone, the same type that
        /// CreateOrUpdateBusiness accepts.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteBusiness(Request<BusinessDataContract> business);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateServiceTransactionDates(Request<UpdateServiceTransactionDatesDataContract> dc);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<UpdateProfitsResultDataContract> UpdateProfits(Request<UpdateProfitsDataContract> dc);

        /// <summary>
        /// Pairs with UpdateTransactionsCreationDate: this read returns a sequence of result rows,
        /// while the update returns only an empty contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ReadTransactionCreationDatesResultDataContract>> ReadTransactionCreationDates(Request<ReadTransactionCreationDatesDataContract> dc);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateTransactionsCreationDate(Request<UpdateTransactionsCreationDateDataContract> dc);
    }
}
