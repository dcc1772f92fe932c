/*
 * Declares the WCF service contract for prescription work, where each operation takes one
 * Request<T> and returns one Response<T>. The operations cover prescriptions and their services,
 * printing preferences, compliance packs, dispenser outputs, claims, stakeholders and a few
 * lookups. The interface holds no state and enforces no call order, so any sequencing between
 * operations lives on the service side. Both sides bind through the Binding attribute and the
 * IRequestResponseService base, so renaming an operation or a parameter, or changing a type,
 * changes the wire contract for service and clients together. The two using aliases pin
 * DataContractBase and ConversionDataContractBase to the Infrastructure.DataContract types, so a
 * same-named type from another imported namespace is not picked up.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Printing;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.CacheHistory;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Log;
using Pharmacy.DataContract.USS;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.DataContract.Transaction;
using DataContractBase = Infrastructure.DataContract.DataContractBase;
using ConversionDataContractBase = Infrastructure.DataContract.ConversionDataContractBase;

namespace Infrastructure.Interface
{
    /// <summary>
    /// Every operation here is a request/response pair. Callers get a Response&lt;T&gt; wrapping
    /// the result, and operations with no result return EmptyDataContract, never void, so each call
    /// has the same envelope shape. A new operation needs both [OperationContract] and at least the
    /// ValidationJalsavanError fault. Without the fault, WCF sends a thrown ValidationJalsavanError to the
    /// client as a general fault and not as a typed FaultException&lt;ValidationJalsavanError&gt;.
    /// </summary>
    [ServiceContract]
    [Binding(BindingAttribute.BindingType.CyvivexServiceBindingExtremeFields)]
    public interface IPrescriptionService : IRequestResponseService
    {
        /// <summary>
        /// Read takes a plain DataContractBase as its key. ReadPrintingPreference,
        /// DeletePrescriptionService, GetPricingDetails and the count operations take the same
        /// type, so a change to DataContractBase alters the request of all of them at once.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionDataContract> Read(Request<DataContractBase> request);

        /// <summary>
        /// GetNextNumber returns a bare long inside the envelope, and the kind of sequence is
        /// chosen by the ReadGetNextSequenceNumberDataContract in the request.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<long> GetNextNumber(Request<ReadGetNextSequenceNumberDataContract> request);

        /// <summary>
        /// InitializeSequenceNumber both takes and returns EmptyDataContract, so it carries no
        /// arguments on the wire and all of its behaviour is decided by the service.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> InitializeSequenceNumber(Request<EmptyDataContract> request);

        /// <summary>
        /// Update returns EmptyDataContract, so a caller that needs the stored prescription
        /// afterwards must call Read again. The object it sent is serialized by value and is not
        /// changed on the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> Update(Request<PrescriptionDataContract> request);

        /// <summary>
        /// The response type matches the request type. Any values the service fills in during
        /// creation reach the caller only through the returned object, not through the instance the
        /// caller sent.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceDataContract> CreatePrescriptionWithFirstService(
            Request<PrescriptionServiceDataContract> request);

        /// <summary>
        /// If the service returns a type derived from ConversionDataContractBase, the serializer
        /// must know that derived type, or the response fails to serialize.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConversionDataContractBase> CreatePrescriptionForConversion(
            Request<PrescriptionForConversionDataContract> request);

        /// <summary>
        /// This is the array form of the operation above, taking an array of requests and returning
        /// an array of ConversionDataContractBase results, so the same known-type rule applies to
        /// every element.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConversionDataContractBase[]> CreatePrescriptionsForConversion(
            Request<PrescriptionForConversionDataContract[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdatePrescriptionService(Request<PrescriptionServiceDataContract> request);

        /// <summary>
        /// AttachImages and DetachImages take the same PrescriptionAttachedImagesDataContract and
        /// both return EmptyDataContract. The multi-prescription variant below returns a bool
        /// instead.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> AttachImages(
            Request<PrescriptionAttachedImagesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> AttachImagesToMultiplePrescriptions(Request<PrescriptionAttachedImagesDataContractList> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DetachImages(Request<PrescriptionAttachedImagesDataContract> request);

        /// <summary>
        /// The save returns a DataContractBase, not the saved
        /// PrintingMedicationAdministrationRecordParamDataContract. A caller that wants the full
        /// stored preference reads it back with ReadMarChartPrintingPreference.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> SaveMarChartPrintingPreference(
            Request<PrintingMedicationAdministrationRecordParamDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingPreferenceDataContract> ReadPrintingPreference(Request<DataContractBase> request);

        /// <summary>
        /// The parameter name "empty" becomes the element name in the request body, so renaming it
        /// changes the message and breaks clients generated from earlier metadata.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingMedicationAdministrationRecordParamDataContract[]> ReadAllMarChartPrintingPreferences(
            Request<EmptyDataContract> empty);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingMedicationAdministrationRecordParamDataContract> ReadMarChartPrintingPreference(
            Request<DataContractBase> request);

        /// <summary>
        /// The compliance pack preference operations mirror the MAR chart ones: save returns
        /// DataContractBase, read-all takes EmptyDataContract, and single read takes
        /// DataContractBase.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> SaveCompliancePackPrintingPreference(
            Request<PrintCompliancePackParamDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintCompliancePackParamDataContract[]> ReadAllCompliancePackPrintingPreferences(
            Request<EmptyDataContract> empty);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintCompliancePackParamDataContract> ReadCompliancePackPrintingPreference(
            Request<DataContractBase> request);

        /// <summary>
        /// The Guid list is wrapped in GuidListDataContract here, while many other list lookups in
        /// this contract take List&lt;Guid&gt; or Guid[] directly. Callers must build the wrapper.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintCompliancePackParamDataContract[]> ReadListCompliancePackPrintingPreference(
            Request<GuidListDataContract> request);

        /// <summary>
        /// One delete operation serves printing preferences, while saving has separate operations
        /// for MAR chart and compliance pack preferences.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeletePrintingPreference(Request<DataContractBase> request);

        /// <summary>
        /// The operation name forms part of the default SOAP action. It must keep exactly this
        /// spelling unless every client proxy is regenerated at the same time.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<PrintingPreferenceReferenceDataContract>> ReadPrintingPreferencereReferences(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeletePrescriptionService(Request<DataContractBase> request);

        /// <summary>
        /// Refill returns the resulting PrescriptionServiceDataContract, so callers get the new
        /// service state without a separate read.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceDataContract> Refill(Request<RefillPrescriptionServiceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceDataContract> GetPrescriptionService(Request<GetPrescriptionServiceDataContract> request);

        /// <summary>
        /// The result type PrescriptionDataContext does not follow the DataContract suffix used
        /// elsewhere here, but it still travels through the same serializer and has to be
        /// serializable by it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionDataContext> GetPrescriptionDataContext(Request<ReadPrescriptionServiceDataContract> request);

        /// <summary>
        /// This list form takes raw Guids, while GetLastPrescriptionServices below takes RxNumbers.
        /// The single-item lookups key by RxNumber, TxNumber or a DataContractBase.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<GetLastPrescriptionServiceDataContract>> GetLastPrescriptionServiceDataContractList(
            Request<List<Guid>> request);
        
        /// <summary>
        /// The request and response are the same summary type. The caller sends a partly filled
        /// summary and must use the returned object, because the one it sent is not updated in
        /// place.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DisPrescriptionServiceSummaryDataContract>
            PopulateSummaryFields(Request<DisPrescriptionServiceSummaryDataContract> request);

        /// <summary>
        /// TxNumber is passed directly as the generic argument of Request, so it must itself be
        /// serializable as a data contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceDataContract> GetPrescriptionServiceByTxNumber(Request<TxNumber> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceDataContract> GetByServiceIndex(Request<GetByServiceIndexDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetLastPrescriptionServiceDataContract> GetLastPrescriptionService(Request<RxNumber> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetLastPrescriptionServiceDataContract> GetLastPrescriptionServiceByTxNumber(Request<TxNumber> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetLastPrescriptionServiceDataContract> GetLastPrescriptionServiceByUniqueId(
            Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<GetLastPrescriptionServiceDataContract>> GetLastPrescriptionServices(
            Request<List<RxNumber>> request);

        /// <summary>
        /// Both existence checks take a bare Guid and answer with a bool, so the meaning of the
        /// Guid is fixed by the operation and not by the message.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> HavePrescriptionsWithPack(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> HavePrescriberWithPrescriptions(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServicesDataContract> GetPrescriptionServiceList(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServicesDataContract> GetPrescriptionServices(Request<ReadPrescriptionServicesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<LastPrescriptionServicesDataContract> GetLastPrescriptionServiceList(
            Request<GetLastPrescriptionServiceListDataContract> request);

        /// <summary>
        /// This operation and the next take the same request type. One returns an array of basic
        /// summaries and the other returns a single complete-summary list contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceSummaryDataContract[]> GetLastPrescriptionServiceSummaryList(
            Request<GetLastPrescriptionServiceBasicSummaryListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceCompleteSummaryListDataContract> GetLastPrescriptionServiceCompleteSummaryList(
            Request<GetLastPrescriptionServiceBasicSummaryListDataContract> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceSummaryDataContract[]> GetPrescriptionServiceSummaryHistoryList(Request<PrescriptionServiceHistoryDataContract> request);

        /// <summary>
        /// Results come as a list of key/value pairs, not a Dictionary, so the same Guid can appear
        /// more than once without a duplicate-key failure.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<KeyValuePair<Guid, CompliancePackDataContract>>> GetAllPrescriptionServicesAndPatientsCompliancePacks(
            Request<List<Guid>> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServicesDataContract> GetPrescriptionServiceHistoryList(Request<DataContractBase> request);

        /// <summary>
        /// Print consumes a PrintingQueueDataContract, which is the type
        /// GetPrintingQueueDataContract returns. A caller can build the queue with that operation
        /// and then pass it here.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> Print(Request<PrintingQueueDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FileInfoDataContractCollection> GetAttachedImages(Request<GetAttachedImagesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskItemDataContract> ReadTaskItem(Request<Guid> request);

        /// <summary>
        /// The request type is fully qualified because Pharmacy.DataContract.TaskItem is not among
        /// the imported namespaces.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ChangeTaskItemStatus(Request<Pharmacy.DataContract.TaskItem.ChangeTaskItemStatusDataContract> request);

        /// <summary>
        /// The request is a list of PrescriptionServiceIdentificationDataContract. The outcome
        /// comes back in a dedicated result contract, not as a bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<RecoverDeletedPrescriptionServicesResultDataContract> RecoverDeletedPrescriptionServices(Request<List<PrescriptionServiceIdentificationDataContract>> request);

        /// <summary>
        /// The parameter name priceCodeSearchParameters is the element name on the wire, so
        /// renaming it breaks existing clients.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<PricingPolicyDataContract>> SearchPricingPolicies(
            Request<PricingPolicySearchCriteriaDataContract> priceCodeSearchParameters);

        /// <summary>
        /// This is the only operation that also declares PricingJalsavanError. Clients that price a
        /// prescription must catch both typed faults. Any other operation that throws
        /// PricingJalsavanError gets it sent as an undeclared fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        [FaultContract(typeof(PricingJalsavanError))]
        Response<PricingCalculationResultDataContract> CalculateRxPrice(Request<PricingCalculationDataContract> request);

        /// <summary>
        /// The fax cover page comes back as the general PrintingDataContract, the same result shape
        /// the printing flow uses.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingDataContract> GetFaxCoverPage(Request<FaxCoverPageDetailsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingQueueDataContract> GetPrintingQueueDataContract(Request<PrintingParamDataContract> request);

        /// <summary>
        /// The IEnumerable result is enumerated only when WCF serializes the response, after the
        /// method has returned. An exception raised during lazy enumeration therefore shows up at
        /// serialization time.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PatientCardDataContract>> GetApplicableCoverageCards(
            Request<PrescriptionCoverageCardSearchParamDataContract> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingDetailsDataContract> GetPricingDetails(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionCountDataContract[]> GetPrescriptionTotalCounts(Request<DataContractBase> request);

        /// <summary>
        /// Unlike GetPrescriptionTotalCounts, which returns an array of count contracts, this
        /// operation returns a single int.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<int> GetPrescriptionCountIncludingDeleted(Request<DataContractBase> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceDataContract> GetTransferPrescriptionService(Request<GetTransferPrescriptionServiceParamDataContract> request);

        /// <summary>
        /// Only unique ids come back, so the caller fetches the full services with other
        /// operations.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<Guid>> GetTransferOutLastPrescriptionServiceUniqueIds(Request<GetTransferOutLastPrescriptionServiceUniqueIdsDataContract> request);

        /// <summary>
        /// AreSameService takes and returns the same contract type, and the answer is carried in
        /// the fields of the returned copy.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AreSameServiceDataContract> AreSameService(Request<AreSameServiceDataContract> request);
        
        /// <summary>
        /// ProcessDispenserMessage and ProcessAutomaticFillRequest return EmptyDataContract, so a
        /// caller learns of a failure only through a fault. SendToPackagingDispenser returns a
        /// DispenserResultDataContract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ProcessDispenserMessage(Request<DispenserMessageDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ProcessAutomaticFillRequest(Request<FillRequestParamDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DispenserResultDataContract> SendToPackagingDispenser(Request<DispenserRemoteRequestParamDataContract> request);

        /// <summary>
        /// The log request and its result are both dedicated contracts, so any filtering is
        /// expressed in PrescriptionLogRequestDataContract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionLogDataContract> GetPrescriptionLog(
            Request<PrescriptionLogRequestDataContract> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetInBatchPrescriptionsResultDataContract> GetInBatchPrescriptions(Request<GetInBatchPrescriptionsDataContract> request);

        /// <summary>
        /// The operation name is part of the SOAP action and must keep this exact spelling. It
        /// takes an array of requests and returns an array of results.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetMiminumCreationTimeResultDataContract[]> GetMiminumCreationTime(
            Request<GetMiminumCreationTimeDataContract[]> request);

        /// <summary>
        /// These two operations take a bare Guid array and each returns a single aggregate result
        /// for the whole set.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetPrescriptionListStopDetailsDataContract> GetStopDetailFromPrescriptions(
            Request<Guid[]> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetHoaCalendarResultDataContract> GetHoaDetailFromPrescriptions(
            Request<Guid[]> request);
        
        /// <summary>
        /// An OutputStatus array acts as a filter here and in ReadDispenserOutputsByStatus, which
        /// returns full outputs instead of summaries.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompliancePackSummaryDataContract[]> GetCompliancePackSummaryList(Request<OutputStatus[]> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompliancePackStatisticDataContract> GetCompliancePackStatistic(Request<EmptyDataContract> request);

        /// <summary>
        /// Output details and their summaries are both looked up by OutputNumber, while schedules
        /// and ReadOutputDetails take a Guid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<OutputDetailDataContract[]> GetOutputDetails(Request<OutputNumber> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<OutputDetailScheduleDataContract[]> GetOutputDetailSchedules(Request<Guid> request);

        /// <summary>
        /// These status updates return a bool in place of EmptyDataContract, so callers must check
        /// the value as well as catch faults.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> UpdateOutputStatus(Request<UpdateStatusOutputDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> UpdateOutputDetailStatus(Request<UpdateStatusOutputDetailDataContract> request);

        /// <summary>
        /// The batch forms take one contract that holds many updates, and a single bool reports the
        /// outcome for the whole batch.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> BatchUpdateOutputDetailStatus(Request<BatchUpdateStatusOutputDetailDataContract> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<OutputDetailSummaryDataContract[]> GetOutputDetailSummaries(Request<OutputNumber> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetCompliancePackModificationsResultDataContract> GetCompliancePackModifications(Request<GetCompliancePackModificationsDataContract> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> UpdateStatusAndDetailStatus(Request<UpdateStatusOutputAndDetailStatusDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> BatchUpdateStatusAndDetailStatus(Request<BatchUpdateStatusOutputAndDetailStatusDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> RejectOutputDetails(Request<RejectOutputDetailsDataContract> request);
        
        /// <summary>
        /// Building a claim message and filing a reversal take the same
        /// BaseClaimRequestDataContract, so one request object can be passed to either operation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClaimMessageDataContract> BuildClaimMessage(Request<BaseClaimRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClaimResponseDataContract> FileReversalClaim(Request<BaseClaimRequestDataContract> request);

        /// <summary>
        /// The parameter name prescriptionIdentifiers is used as the element name on the wire and
        /// must not be renamed without regenerating clients.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceProductDataContract[]> GetPrescriptionServiceProducts(
            Request<GuidListDataContract> prescriptionIdentifiers);

        /// <summary>
        /// ReadListAttachedImages returns a bare FileInfoDataContract array, while
        /// GetAttachedImages returns a FileInfoDataContractCollection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FileInfoDataContract[]> ReadListAttachedImages(Request<Guid[]> uniqueIds);
        
        /// <summary>
        /// Reading the recent health professionals takes no arguments, so the list is scoped by the
        /// service side. Adding to it goes through AddRecentHealthProfessionalToCacheHistory.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalCacheHistoryDisplayDataContract[]> ReadRecentHealthProfessionalsCacheHistory(
            Request<EmptyDataContract> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> AddRecentHealthProfessionalToCacheHistory(
            Request<UpdateCacheHistoryDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackStatisticsDataContract[]> GetPackStatistics(Request<Guid> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadGlobalContextResultDataContract> ReadGlobalContext(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceBalanceOwingItemDataContract[]> GetPrescriptionServiceBalanceOwings(
            Request<Guid> request);
        
        /// <summary>
        /// GetListStakeholder returns signature contracts for a list of service Guids, and the next
        /// operation returns stakeholder types for the same kind of list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceSignatureDataContract[]> GetListStakeholder(Request<List<Guid>> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<StakeholderTypeForServicesDataContract[]> GetStakeholderTypeForServices(Request<List<Guid>> request);

        /// <summary>
        /// The Dictionary result is serialized as a list of key/value entries, so the client
        /// receives a dictionary keyed by Guid with an ingredient array per key.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Dictionary<Guid, IngredientDataContract[]>> GetPrescriptionServiceIngredients(
            Request<GetPrescriptionServiceIngredientsDataContract[]> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<LinkedMembersSearchResultsDataContract> SearchLinkedPharmacies(Request<LinkedMembersSearchParamDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PatientSearchResultsDataContract> SearchPatient(Request<PatientSearchParamDataContract> request);

        /// <summary>
        /// The request is a bare string, so no paging or other search options can be sent with it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string[]> SearchCompoundName(Request<string> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> IsRecipeUsedInPrescriptionCompound(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<OutputDataContract[]> ReadDispenserOutputsByStatus(Request<OutputStatus[]> request);

        /// <summary>
        /// ReadDispenserOutputs takes a criteria contract and returns a result contract. The
        /// neighbouring reads take plain status arrays, Guid lists or a single Guid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadDispenserOutputsResultDataContract> ReadDispenserOutputs(Request<ReadDispenserOutputsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<OutputDataContract[]> ReadOutputs(Request<List<Guid>> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<OutputDetailDataContract[]> ReadOutputDetails(Request<Guid> request);

        /// <summary>
        /// DeleteOutputs takes a Guid list and returns EmptyDataContract, so a caller learns of a
        /// failure only through a fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeleteOutputs(Request<List<Guid>> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> RequestDispenserWorkOrderStatus(Request<DispenserStatusRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateDispenserWorkOrderStatus(Request<DispenserStatusResultsDataContract> request);

        /// <summary>
        /// The parameter name txNumber is the element name on the wire and must not change without
        /// regenerating clients.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetLastPrescriptionServiceIdentifiersDataContract> GetLastPrescriptionServiceIdentifiersByTxNumber(Request<TxNumber> txNumber);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> UpdateOutputsStatusAndDetailStatus(Request<UpdateStatusOutputListAndDetailsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> IsLaboratoryTestsUsed(Request<Guid> request);

        /// <summary>
        /// The result is keyed by LabTestUnit, so that type must serialize as a dictionary key.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Dictionary<LabTestUnit, bool>> IsLaboratoryTestUnitsUsed(Request<LabResultExistRequest> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionServiceDataContract> GetFirstNarcoticPrescriptionService(Request<Guid> request);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<TherapeuticComplianceDataContract>> GetTherapeuticComplianceForPatient(
            Request<GetTherapeuticComplianceForPatientDataContract> request);
        
        /// <summary>
        /// As with the other IEnumerable results, the sequence is enumerated during response
        /// serialization and not inside the operation body.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<SpecificProductPrescriptionDataContract>> ReadSpecificProductPrescriptions(
            Request<ReadSpecificProductPrescriptionsDataContract> request);
        
        /// <summary>
        /// The parameter name criteria is part of the message shape. Results come back in the same
        /// AggregateSearchResultDataContract wrapper that SearchPricingPolicies uses.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SearchResultOutputDataContract>> SearchOutput(
            Request<OutputSearchCriteriaDataContract> criteria);

        /// <summary>
        /// The whole byte array travels in one response message, so its size is limited by the
        /// client binding's maximum received message size.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<byte[]> CloneDatabase(Request<CloneDatabaseDataContract> request);
        
        /// <summary>
        /// AddOrUpdateStakeHolders sends a list of changes and returns nothing, while
        /// ApplyStakeHolderChanges takes a single changes contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> AddOrUpdateStakeHolders(
            Request<List<AddOrUpdateStakeHolderDataContract>> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ApplyStakeHolderChanges(Request<ApplyStakeHolderChangesDataContract> request);

        /// <summary>
        /// The parameter name appointmentTypeUniqueId becomes the wire element name. The bool
        /// answer follows the same pattern as IsRecipeUsedInPrescriptionCompound.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> IsAppointmentTypeUsed(Request<Guid> appointmentTypeUniqueId);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CreateWorkOrderInformationDataContract> GetCreateWorkOrderInformation(
            Request<GetCreateWorkOrderInformationRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<RxDataEntryTaskItemEditorInformationDataContract> GetRxDataEntryTaskItemEditorInformation(
            Request<GetRxDataEntryTaskItemEditorInformationRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetPrescriptionInformationForRxDataEntryRefillResponseDataContract> GetPrescriptionInformationForRxDataEntryRefill(
            Request<GetPrescriptionInformationForRxDataEntryRefillRequestDataContract> request);

        /// <summary>
        /// The parameter name dc is part of the message shape, as it is for the compliance pack
        /// layout and history operations below.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<GetPatientsRxsStateResultDataContract>> GetPatientsRxsState(
            Request<GetPatientsRxsStateDataContract> dc);

        /// <summary>
        /// RefreshARDetailFromSource and UpdateInvoiceTotals each take a single Guid and return
        /// EmptyDataContract, so each call affects one record.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> RefreshARDetailFromSource(Request<Guid> arDetailUniqueId);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateInvoiceTotals(Request<Guid> invoiceUniqueId);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> HasPatientCompliancePack(Request<Guid> patientUniqueId);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompliancePackLayoutDataContract> GetCompliancePackLayout(Request<GetCompliancePackLayoutRequestDataContract> dc);

        /// <summary>
        /// GetPatientCompliancePackHistory and GetPatientCompliancePackChanges return lists of
        /// different contract types. GetPatientCompliancePackChangeDiff returns the detail for one
        /// change.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<PatientCompliancePackHistoryDataContract>> GetPatientCompliancePackHistory(Request<GetPatientCompliancePackHistoryDataContract> dc);
        
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<PatientCompliancePackChangeDataContract>> GetPatientCompliancePackChanges(Request<GetPatientCompliancePackChangesRequestDataContract> dc);

        /// <summary>
        /// Signing a new compliance pack version and updating its signatures are separate
        /// operations with separate request contracts, and both return EmptyDataContract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> SignNewPatientCompliancePackVersion(Request<SignNewPatientCompliancePackVersionRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdatePatientCompliancePackSignatures(Request<UpdatePatientCompliancePackSignaturesRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PatientCompliancePackChangeDiffDataContract> GetPatientCompliancePackChangeDiff(
            Request<GetPatientCompliancePackChangeDiffRequestDataContract> request);

        /// <summary>
        /// Compliance pack notes are read per Guid. Create and update use different contract types,
        /// and delete takes only the note's Guid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<PatientCompliancePackNoteDataContract>> ReadAllNotesForPatientCompliancePack(
            Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> CreatePatientCompliancePackNote(
            Request<CreatePatientCompliancePackNoteDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdatePatientCompliancePackNote(
            Request<PatientCompliancePackNoteDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeletePatientCompliancePackNote(
            Request<Guid> request);
        
        /// <summary>
        /// A single operation serves both create and update of the patient compliance pack
        /// parameter, so the service must decide which one applies from the
        /// PatientCompliancePackDataContract it receives.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> CreateUpdatePatientCompliancePackParameter(Request<PatientCompliancePackDataContract> request);
    }
}
