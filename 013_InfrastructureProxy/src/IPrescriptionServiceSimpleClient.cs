/*
 * Declares the client WCF contract for the remote PrescriptionService. It covers prescriptions,
 * refills, printing preferences, compliance packs, dispenser outputs, attached images, claims and
 * task items. Each method is one request-reply exchange: the argument is serialized into the body,
 * the service picks the handler from the Action header, and the return value is read from the
 * reply. None sets IsOneWay, so void calls also block until a reply or fault returns. Actions mix
 * Pharmacy, Infrastructure and one ConfigurationService path, and dispatch depends only on those
 * literal strings, not on the region grouping.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.Printing;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.CacheHistory;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Log;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.USS;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Name makes the contract PrescriptionService under the Pharmacy namespace; that namespace
    /// also qualifies the body wrapper elements, so operations with Infrastructure-prefixed Actions
    /// still use it for their bodies.
    /// </summary>
    [ServiceContract(Name = "PrescriptionService",
        Namespace = "http://Pharmacy.Services.Contract")]
    public interface IPrescriptionServiceSimpleClient
    {
        #region Prescription

        /// <summary>
        /// Sends a PrescriptionServiceDataContract and gets the same type back; the argument is
        /// serialized, not shared, so anything the service fills in appears only in the returned
        /// instance.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/CreatePrescriptionWithFirstService",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/CreatePrescriptionWithFirstServiceResponse")]
        PrescriptionServiceDataContract CreatePrescriptionWithFirstService(PrescriptionServiceDataContract request);

        /// <summary>
        /// Batch form of the single conversion call below: an array in, an array of the base result
        /// type out, so each result may be a derived contract that must be registered as a known
        /// type to deserialize.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/CreatePrescriptionsForConversion",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/CreatePrescriptionsForConversionResponse")]
        ConversionDataContractBase[] CreatePrescriptionsForConversion(
            PrescriptionForConversionDataContract[] request);

        /// <summary>
        /// Single-item conversion with the same request and base result types as the batch call,
        /// for callers handling one record per round trip.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/CreatePrescriptionForConversion",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/CreatePrescriptionForConversionResponse")]
        ConversionDataContractBase CreatePrescriptionForConversion(PrescriptionForConversionDataContract request);

        /// <summary>
        /// The parameter is named uniqueId rather than request; in the wrapped body that name is
        /// the element the service reads, so it must match the service's parameter name.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceHistoryList",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceHistoryListResponse")]
        PrescriptionServicesDataContract GetPrescriptionServiceHistoryList(Guid uniqueId);

        /// <summary>
        /// Same Guid input and PrescriptionServicesDataContract result as the history list call;
        /// only the Action selects which list the service builds.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceList",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceListResponse")]
        PrescriptionServicesDataContract GetPrescriptionServiceList(Guid uniqueId);

        /// <summary>
        /// GetPrescriptionService and GetByServiceIndex both return one
        /// PrescriptionServiceDataContract but take different lookup contracts.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionService",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceResponse")]
        PrescriptionServiceDataContract GetPrescriptionService(GetPrescriptionServiceDataContract request);

        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetByServiceIndex",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/GetByServiceIndexResponse")]
        PrescriptionServiceDataContract GetByServiceIndex(GetByServiceIndexDataContract request);

        /// <summary>
        /// Void update: the caller waits for an empty reply, and a failure on the service shows up
        /// here as a fault exception instead of a return value.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/UpdatePrescriptionService",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/UpdatePrescriptionServiceResponse")]
        void UpdatePrescriptionService(PrescriptionServiceDataContract request);

        /// <summary>
        /// GuidListDataContract wraps the identifiers in a contract type instead of sending a raw
        /// list, and the products come back as an array.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceProducts",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceProductsResponse")]
        PrescriptionServiceProductDataContract[] GetPrescriptionServiceProducts(
            GuidListDataContract request);

        /// <summary>
        /// Sends an array of request contracts and receives a Dictionary keyed by Guid, which the
        /// serializer carries as a list of key/value entries and rebuilds on arrival.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceIngredients",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceIngredientsResponse")]
        Dictionary<Guid, IngredientDataContract[]> GetPrescriptionServiceIngredients(
            GetPrescriptionServiceIngredientsDataContract[] request);

        /// <summary>
        /// Another read returning PrescriptionServicesDataContract, this time driven by a dedicated
        /// request contract instead of a single Guid.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServices",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServicesResponse")]
        PrescriptionServicesDataContract GetPrescriptionServices(ReadPrescriptionServicesDataContract request);

        /// <summary>
        /// Returns an array of summary contracts rather than full service contracts, selected by a
        /// history request contract.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceSummaryHistoryList",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceSummaryHistoryListResponse")]
        PrescriptionServiceSummaryDataContract[] GetPrescriptionServiceSummaryHistoryList(
            PrescriptionServiceHistoryDataContract request);

        /// <summary>
        /// The delete is keyed only by the Guid named uniqueId and returns nothing, so the caller
        /// learns of a failure only through a fault.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/DeletePrescriptionService",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/DeletePrescriptionServiceResponse")]
        void DeletePrescriptionService(Guid uniqueId);

        /// <summary>
        /// The int count is computed on the service for the given Guid and is the only content of
        /// the reply.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionCountIncludingDeleted",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionCountIncludingDeletedResponse")]
        int GetPrescriptionCountIncludingDeleted(Guid uniqueId);

        /// <summary>
        /// Request and result each have their own contract type, so the filter and the returned set
        /// can gain fields without changing this signature.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetInBatchPrescriptions",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/GetInBatchPrescriptionsResponse")]
        GetInBatchPrescriptionsResultDataContract GetInBatchPrescriptions(GetInBatchPrescriptionsDataContract request);

        /// <summary>
        /// Looks up by a TxNumber value; TxNumber and RxNumber are distinct types, so the compiler
        /// keeps the two kinds of lookup from being mixed up.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceByTxNumber",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionServiceByTxNumberResponse")]
        PrescriptionServiceDataContract GetPrescriptionServiceByTxNumber(TxNumber request);

        /// <summary>
        /// This check and the next take one Guid and answer with a bool, so the whole reply is a
        /// single flag.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/IsRecipeUsedInPrescriptionCompound",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/IsRecipeUsedInPrescriptionCompoundResponse")]
        bool IsRecipeUsedInPrescriptionCompound(Guid request);

        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/IsAppointmentTypeUsed",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/IsAppointmentTypeUsedResponse")]
        bool IsAppointmentTypeUsed(Guid request);

        /// <summary>
        /// Declares List&lt;Guid&gt;; on the wire it is a plain collection, and the client receives
        /// a List only because the method declares one.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetTransferOutLastPrescriptionServiceUniqueIds",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetTransferOutLastPrescriptionServiceUniqueIdsResponse"
            )]
        List<Guid> GetTransferOutLastPrescriptionServiceUniqueIds(
            GetTransferOutLastPrescriptionServiceUniqueIdsDataContract request);

        /// <summary>
        /// The result is an Int64, so a caller storing it in an int must check the range, which
        /// ends at 2,147,483,647.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetNextNumber",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/GetNextNumberResponse")]
        Int64 GetNextNumber(ReadGetNextSequenceNumberDataContract request);

        /// <summary>
        /// Takes no argument and returns nothing; the request body is an empty wrapper, and the
        /// caller knows only that a reply arrived without a fault.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/InitializeSequenceNumber",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/InitializeSequenceNumberResponse")]
        void InitializeSequenceNumber();

        /// <summary>
        /// Returns a Dictionary keyed by the LabTestUnit contract; the keys are rebuilt as new
        /// instances on the client, so a lookup with any other instance misses unless LabTestUnit
        /// overrides Equals and GetHashCode.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/IsLaboratoryTestUnitsUsed",
                ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/IsLaboratoryTestUnitsUsedResponse")]
        Dictionary<LabTestUnit, bool> IsLaboratoryTestUnitsUsed(LabResultExistRequest request);

        /// <summary>
        /// The single-Guid variant of the laboratory check answers with one bool instead of a
        /// per-unit map.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/IsLaboratoryTestsUsed",
                ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/IsLaboratoryTestsUsedResponse")]
        bool IsLaboratoryTestsUsed(Guid request);
        
        /// <summary>
        /// Pricing request and result are both contract types; the calculation runs on the service,
        /// and only its outcome travels back.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/CalculateRxPrice",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/CalculateRxPriceResponse")]
        PricingCalculationResultDataContract CalculateRxPrice(PricingCalculationDataContract request);
        #endregion

        /// <summary>
        /// This lookup is keyed by an RxNumber, while the next two look up by TxNumber; all three
        /// return last-service contracts, one of them carrying identifiers only.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionService",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceResponse")]
        GetLastPrescriptionServiceDataContract GetLastPrescriptionService(RxNumber request);

        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceByTxNumber",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceByTxNumberResponse")]
        GetLastPrescriptionServiceDataContract GetLastPrescriptionServiceByTxNumber(TxNumber request);

        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceIdentifiersByTxNumber",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceIdentifiersByTxNumberResponse"
            )]
        GetLastPrescriptionServiceIdentifiersDataContract GetLastPrescriptionServiceIdentifiersByTxNumber(
            TxNumber request);

        /// <summary>
        /// Batch form keyed by a List&lt;RxNumber&gt;, returning a List; nothing in this contract
        /// ties the order of the reply to the order of the request.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServices",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServicesResponse")]
        List<GetLastPrescriptionServiceDataContract> GetLastPrescriptionServices(List<RxNumber> request);

        /// <summary>
        /// Returns a List of KeyValuePair&lt;Guid, CompliancePackDataContract&gt; rather than a
        /// Dictionary, so the reply can hold repeated Guids without failing on deserialization.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetAllPrescriptionServicesAndPatientsCompliancePacks",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetAllPrescriptionServicesAndPatientsCompliancePacksResponse"
            )]
        List<KeyValuePair<Guid, CompliancePackDataContract>> GetAllPrescriptionServicesAndPatientsCompliancePacks(
            List<Guid> request);

        /// <summary>
        /// Single-Guid lookup returning one last-service contract; the parameter name uniqueId is
        /// the body element name and must match the service's.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceByUniqueId",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceByUniqueIdResponse"
            )]
        GetLastPrescriptionServiceDataContract GetLastPrescriptionServiceByUniqueId(Guid uniqueId);

        /// <summary>
        /// List form of the previous lookup: it takes a List&lt;Guid&gt; and returns a List of the
        /// same contract type.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceDataContractList",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceDataContractListResponse"
            )]
        List<GetLastPrescriptionServiceDataContract> GetLastPrescriptionServiceDataContractList(List<Guid> request);

        /// <summary>
        /// This operation and the next both take
        /// GetLastPrescriptionServiceBasicSummaryListDataContract; this one returns a
        /// complete-summary wrapper and the next a plain summary array.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceCompleteSummaryList",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceCompleteSummaryListResponse"
            )]
        PrescriptionServiceCompleteSummaryListDataContract GetLastPrescriptionServiceCompleteSummaryList(
            GetLastPrescriptionServiceBasicSummaryListDataContract request);

        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceSummaryList",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceSummaryListResponse"
            )]
        PrescriptionServiceSummaryDataContract[] GetLastPrescriptionServiceSummaryList(
            GetLastPrescriptionServiceBasicSummaryListDataContract request);

        /// <summary>
        /// Uses its own list request contract and wraps the result in
        /// LastPrescriptionServicesDataContract.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceList",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetLastPrescriptionServiceListResponse"
            )]
        LastPrescriptionServicesDataContract GetLastPrescriptionServiceList(
            GetLastPrescriptionServiceListDataContract request);

        #region Refill
        /// <summary>
        /// Returns a PrescriptionServiceDataContract, the same type the create and update calls
        /// use.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/Refill",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/RefillResponse")]
        PrescriptionServiceDataContract Refill(RefillPrescriptionServiceDataContract request);

        /// <summary>
        /// Request and response are paired contract types, each travelling as a single body part.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionInformationForRxDataEntryRefill",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionInformationForRxDataEntryRefillResponse")]
        GetPrescriptionInformationForRxDataEntryRefillResponseDataContract GetPrescriptionInformationForRxDataEntryRefill(
            GetPrescriptionInformationForRxDataEntryRefillRequestDataContract request);

        #endregion
        #region Print methods

        /// <summary>
        /// The print operations from here use Infrastructure-prefixed Actions, while the body
        /// namespace stays Pharmacy; routing follows the Action string alone.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/Print",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/PrintResponse")]
        void Print(PrintingQueueDataContract request);

        /// <summary>
        /// Returns PrintingQueueDataContract, the exact type Print takes, so its result can be
        /// passed straight to Print.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/GetPrintingQueueDataContract",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetPrintingQueueDataContractResponse"
            )]
        PrintingQueueDataContract GetPrintingQueueDataContract(PrintingParamDataContract request);

        /// <summary>
        /// Cover page data comes back as the general PrintingDataContract, built from the cover
        /// details request.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/GetFaxCoverPage",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/GetFaxCoverPageResponse")]
        PrintingDataContract GetFaxCoverPage(FaxCoverPageDetailsDataContract request);

        /// <summary>
        /// Save returns a Guid, and the matching read below takes a Guid named uniqueId; the MAR
        /// chart preference calls repeat this save-returns-Guid, read-by-Guid shape.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/SaveCompliancePackPrintingPreference",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/SaveCompliancePackPrintingPreferenceResponse")]
        Guid SaveCompliancePackPrintingPreference(PrintCompliancePackParamDataContract request);

        /// <summary>
        /// Returns the general PrintingPreferenceDataContract, while the typed reads further down
        /// return the compliance pack or MAR chart parameter contracts.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/ReadPrintingPreference",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/ReadPrintingPreferenceResponse")]
        PrintingPreferenceDataContract ReadPrintingPreference(Guid uniqueId);

        /// <summary>
        /// Void delete keyed by uniqueId; nothing confirms the deletion beyond the reply arriving
        /// without a fault.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/DeletePrintingPreference",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/DeletePrintingPreferenceResponse")]
        void DeletePrintingPreference(Guid uniqueId);

        /// <summary>
        /// The method name appears verbatim in the Action and in the body wrapper, so it must stay
        /// character for character as it is to reach the service.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/ReadPrintingPreferencereReferences",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/ReadPrintingPreferencereReferencesResponse"
            )]
        List<PrintingPreferenceReferenceDataContract> ReadPrintingPreferencereReferences(Guid request);

        #region Printing preference read 
        /// <summary>
        /// Single read by Guid; the array variants below read a chosen set through
        /// GuidListDataContract or every stored preference with no argument.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/ReadCompliancePackPrintingPreference",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/ReadCompliancePackPrintingPreferenceResponse")]
        PrintCompliancePackParamDataContract ReadCompliancePackPrintingPreference(Guid uniqueId);

        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/ReadListCompliancePackPrintingPreference",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/ReadListCompliancePackPrintingPreferenceResponse")]
        PrintCompliancePackParamDataContract[] ReadListCompliancePackPrintingPreference(GuidListDataContract request);

        /// <summary>
        /// With no parameter, all compliance pack preferences come back in one array, so the reply
        /// grows with the number stored.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/ReadAllCompliancePackPrintingPreferences",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/ReadAllCompliancePackPrintingPreferencesResponse"
            )]
        PrintCompliancePackParamDataContract[] ReadAllCompliancePackPrintingPreferences();

        /// <summary>
        /// Follows the compliance pack save pattern, using the medication administration record
        /// parameter contract and returning a Guid.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/SaveMarChartPrintingPreference",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/SaveMarChartPrintingPreferenceResponse"
            )]
        Guid SaveMarChartPrintingPreference(PrintingMedicationAdministrationRecordParamDataContract request);

        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/ReadMarChartPrintingPreference",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/ReadMarChartPrintingPreferenceResponse")]
        PrintingMedicationAdministrationRecordParamDataContract ReadMarChartPrintingPreference(Guid uniqueId);

        /// <summary>
        /// No-argument read that returns all MAR chart preferences as one array.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/ReadAllMarChartPrintingPreferences",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/ReadAllMarChartPrintingPreferencesResponse"
            )]
        PrintingMedicationAdministrationRecordParamDataContract[] ReadAllMarChartPrintingPreferences();
        #endregion
    #endregion

        /// <summary>
        /// Takes a List&lt;Guid&gt; and returns an array; nothing in this contract ties the order
        /// of the reply to the order of the request list.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetStakeholderTypeForServices",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetStakeholderTypeForServicesResponse"
            )]
        StakeholderTypeForServicesDataContract[] GetStakeholderTypeForServices(List<Guid> request);

        /// <summary>
        /// Also keyed by a List&lt;Guid&gt;, this returns signature contracts as an array.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetListStakeholder",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetListStakeholderResponse"
            )]
        PrescriptionServiceSignatureDataContract[] GetListStakeholder(List<Guid> request);

        /// <summary>
        /// Single-Guid check answered by one bool.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/HavePrescriberWithPrescriptions",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/HavePrescriberWithPrescriptionsResponse"
            )]
        bool HavePrescriberWithPrescriptions(Guid request);

        /// <summary>
        /// Sends the whole list of stakeholder contracts in one message; it is void, so the only
        /// feedback is a normal reply or a fault.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/AddOrUpdateStakeHolders",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/AddOrUpdateStakeHoldersResponse")]
        void AddOrUpdateStakeHolders(List<AddOrUpdateStakeHolderDataContract> request);

        /// <summary>
        /// Applies the changes carried by one request contract; like the previous call, it returns
        /// nothing.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/ApplyStakeHolderChanges",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/ApplyStakeHolderChangesResponse"
            )]
        void ApplyStakeHolderChanges(ApplyStakeHolderChangesDataContract request);

        #region PrescriptionLog

        /// <summary>
        /// Log read with its own request contract; its Action uses the Pharmacy prefix.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionLog",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionLogResponse"
            )]
        PrescriptionLogDataContract GetPrescriptionLog(PrescriptionLogRequestDataContract request);

        #endregion
        #region CompliancePack

        /// <summary>
        /// Apart from ReadGlobalContext, the operations in this block carry Infrastructure-prefixed
        /// Actions, and most are void writes or bool checks.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/CreateUpdatePatientCompliancePackParameter",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/CreateUpdatePatientCompliancePackParameterResponse")]
        void CreateUpdatePatientCompliancePackParameter(PatientCompliancePackDataContract request);

        /// <summary>
        /// The signature update takes a dedicated request contract and returns nothing.
        /// </summary>
        [OperationContract(
            Action="http://Infrastructure.Services.Contract/PrescriptionService/UpdatePatientCompliancePackSignatures",
            ReplyAction="http://Infrastructure.Services.Contract/PrescriptionService/UpdatePatientCompliancePackSignaturesResponse")]
        void UpdatePatientCompliancePackSignatures(UpdatePatientCompliancePackSignaturesRequestDataContract request);

        /// <summary>
        /// The note calls use three different argument types: this note contract, a create contract
        /// further down, and a bare Guid for the delete.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/UpdatePatientCompliancePackNote",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/UpdatePatientCompliancePackNoteResponse")]
        void UpdatePatientCompliancePackNote(PatientCompliancePackNoteDataContract request);

        /// <summary>
        /// This check and the next each take one Guid and reply with a single bool.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/HasPatientCompliancePack",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/HasPatientCompliancePackResponse")]
        bool HasPatientCompliancePack(Guid request);

        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/HavePrescriptionsWithPack",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/HavePrescriptionsWithPackResponse")]
        bool HavePrescriptionsWithPack(Guid request);

        /// <summary>
        /// Layout read with paired request and result contracts.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetCompliancePackLayout",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetCompliancePackLayoutResponse"
            )]
        CompliancePackLayoutDataContract GetCompliancePackLayout(GetCompliancePackLayoutRequestDataContract request);

        /// <summary>
        /// Delete keyed by a bare Guid sent as the request part; it is void.
        /// </summary>
        [OperationContract(
            Action = "http://Infrastructure.Services.Contract/PrescriptionService/DeletePatientCompliancePackNote",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/DeletePatientCompliancePackNoteResponse")]
        void DeletePatientCompliancePackNote(Guid request);

        /// <summary>
        /// Takes no argument and uses the Pharmacy prefix, unlike its neighbours in this block.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/ReadGlobalContext",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/ReadGlobalContextResponse"
            )]
        ReadGlobalContextResultDataContract ReadGlobalContext();

        /// <summary>
        /// Void; the caller learns only that the reply arrived without a fault.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/SignNewPatientCompliancePackVersion",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/SignNewPatientCompliancePackVersionResponse")]
        void SignNewPatientCompliancePackVersion(SignNewPatientCompliancePackVersionRequestDataContract request);

        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/CreatePatientCompliancePackNote",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/CreatePatientCompliancePackNoteResponse")]
        void CreatePatientCompliancePackNote(CreatePatientCompliancePackNoteDataContract request);

        /// <summary>
        /// Returns the notes as a List keyed on a single Guid.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PrescriptionService/ReadAllNotesForPatientCompliancePack",
            ReplyAction="http://Infrastructure.Services.Contract/PrescriptionService/ReadAllNotesForPatientCompliancePackResponse")]
        List<PatientCompliancePackNoteDataContract> ReadAllNotesForPatientCompliancePack(Guid request);

        /// <summary>
        /// The history, change list and change diff reads each have their own request contract; the
        /// first two return lists and the diff returns a single object.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PrescriptionService/GetPatientCompliancePackHistory",
            ReplyAction="http://Infrastructure.Services.Contract/PrescriptionService/GetPatientCompliancePackHistoryResponse")]
        List<PatientCompliancePackHistoryDataContract> GetPatientCompliancePackHistory(GetPatientCompliancePackHistoryDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PrescriptionService/GetPatientCompliancePackChanges",
            ReplyAction="http://Infrastructure.Services.Contract/PrescriptionService/GetPatientCompliancePackChangesResponse")]
        List<PatientCompliancePackChangeDataContract> GetPatientCompliancePackChanges(GetPatientCompliancePackChangesRequestDataContract request);

        [OperationContract(Action="http://Infrastructure.Services.Contract/PrescriptionService/GetPatientCompliancePackChangeDiff",
            ReplyAction="http://Infrastructure.Services.Contract/PrescriptionService/GetPatientCompliancePackChangeDiffResponse")]
        PatientCompliancePackChangeDiffDataContract GetPatientCompliancePackChangeDiff(GetPatientCompliancePackChangeDiffRequestDataContract request);
        #endregion
        #region Patient
        /// <summary>
        /// Cards are selected by a search parameter contract and returned as a sequence.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetApplicableCoverageCards",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetApplicableCoverageCardsResponse"
            )]
        IEnumerable<PatientCardDataContract> GetApplicableCoverageCards(
            PrescriptionCoverageCardSearchParamDataContract request);
        
        /// <summary>
        /// Uses its own request contract and returns a sequence of compliance contracts.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetTherapeuticComplianceForPatient",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/GetTherapeuticComplianceForPatientResponse"
            )]
        IEnumerable<TherapeuticComplianceDataContract> GetTherapeuticComplianceForPatient(
            GetTherapeuticComplianceForPatientDataContract request);
        #endregion
        #region Pricing
        /// <summary>
        /// Read by the Guid named uniqueId; that parameter name is part of the body.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPricingDetails",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetPricingDetailsResponse"
            )]
        PricingDetailsDataContract GetPricingDetails(Guid uniqueId);
        #endregion
        #region Dispenser

        /// <summary>
        /// The dispenser calls in this block use Infrastructure-prefixed Actions; only
        /// SendToPackagingDispenser returns a result, and the rest are void.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/ProcessAutomaticFillRequest",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/ProcessAutomaticFillRequestResponse")]
        void ProcessAutomaticFillRequest(FillRequestParamDataContract request);

        /// <summary>
        /// Void: the caller blocks until the service replies.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/ProcessDispenserMessage",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/ProcessDispenserMessageResponse"
            )]
        void ProcessDispenserMessage(DispenserMessageDataContract request);
        
        /// <summary>
        /// Returns a DispenserResultDataContract, so the outcome of the send is carried in the
        /// reply.
        /// </summary>
        [OperationContract(
            Action =
                "http://Infrastructure.Services.Contract/PrescriptionService/SendToPackagingDispenser",
            ReplyAction =
                "http://Infrastructure.Services.Contract/PrescriptionService/SendToPackagingDispenserResponse"
            )]
        DispenserResultDataContract SendToPackagingDispenser(
            DispenserRemoteRequestParamDataContract request);

        /// <summary>
        /// RequestDispenserWorkOrderStatus and UpdateDispenserWorkOrderStatus take different
        /// contracts, a status request and a status results contract, and both return nothing.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/RequestDispenserWorkOrderStatus",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/RequestDispenserWorkOrderStatusResponse")]
        void RequestDispenserWorkOrderStatus(DispenserStatusRequestDataContract request);
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/UpdateDispenserWorkOrderStatus",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/UpdateDispenserWorkOrderStatusResponse")]
        void UpdateDispenserWorkOrderStatus(DispenserStatusResultsDataContract request);
        #endregion

        /// <summary>
        /// Matching prescriptions come back as a sequence, selected by the request contract.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/ReadSpecificProductPrescriptions",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/ReadSpecificProductPrescriptionsResponse")]
        IEnumerable<SpecificProductPrescriptionDataContract> ReadSpecificProductPrescriptions(
            ReadSpecificProductPrescriptionsDataContract request);
        #region Outputs

        /// <summary>
        /// The output reads here use the Pharmacy prefix; this one wraps its result in a result
        /// contract, while the next returns a raw array.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/ReadDispenserOutputs",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/ReadDispenserOutputsResponse")]
        ReadDispenserOutputsResultDataContract ReadDispenserOutputs(ReadDispenserOutputsDataContract request);

        /// <summary>
        /// The return type is written with global:: so it binds to
        /// Pharmacy.DataContract.CompliancePack.OutputDataContract, whatever other
        /// OutputDataContract names the using directives bring in.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/ReadDispenserOutputsByStatus",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/ReadDispenserOutputsByStatusResponse")]
        global::Pharmacy.DataContract.CompliancePack.OutputDataContract[] ReadDispenserOutputsByStatus(OutputStatus[] request);

        /// <summary>
        /// Takes a List of identification contracts and returns one result contract covering the
        /// whole batch.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/RecoverDeletedPrescriptionServices",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/RecoverDeletedPrescriptionServicesResponse")]
        RecoverDeletedPrescriptionServicesResultDataContract RecoverDeletedPrescriptionServices(List<PrescriptionServiceIdentificationDataContract> request);

        /// <summary>
        /// Returns a List of result contracts built from a single request contract.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/GetPatientsRxsState",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/GetPatientsRxsStateResponse")]
        List<GetPatientsRxsStateResultDataContract> GetPatientsRxsState(GetPatientsRxsStateDataContract request);

        /// <summary>
        /// Array in, array of result contracts out; the operation name is used verbatim in the
        /// Action and the body wrapper, so it must stay exactly as written to match the service.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/GetMiminumCreationTime",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/GetMiminumCreationTimeResponse")]
        GetMiminumCreationTimeResultDataContract[] GetMiminumCreationTime(GetMiminumCreationTimeDataContract[] request);

        /// <summary>
        /// Sends a List&lt;Guid&gt; and returns nothing, so success is known only from a reply
        /// without a fault.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/DeleteOutputs",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/DeleteOutputsResponse")]
        void DeleteOutputs(List<Guid> request);

        /// <summary>
        /// This read and the next take a bare Guid array and return one aggregate contract, not one
        /// result per Guid.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/GetHoaDetailFromPrescriptions",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/GetHoaDetailFromPrescriptionsResponse")]
        GetHoaCalendarResultDataContract GetHoaDetailFromPrescriptions(Guid[] request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/GetStopDetailFromPrescriptions",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/GetStopDetailFromPrescriptionsResponse")]
        GetPrescriptionListStopDetailsDataContract GetStopDetailFromPrescriptions(Guid[] request);
        #endregion
        #region Sign Out

        /// <summary>
        /// Results come back in the generic AggregateSearchResultDataContract&lt;T&gt;, here closed
        /// over SearchResultOutputDataContract; the same wrapper is reused for pricing policies
        /// further down.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/SearchOutput",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/SearchOutputResponse")]
        AggregateSearchResultDataContract<SearchResultOutputDataContract> SearchOutput(
            OutputSearchCriteriaDataContract request);
        #endregion
        #region Output
        /// <summary>
        /// ReadOutputDetails and GetOutputDetails return the same global::-qualified detail array,
        /// but one looks up by a Guid and the other by an OutputNumber.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/ReadOutputDetails",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/ReadOutputDetailsResponse"
            )]
        global::Pharmacy.DataContract.CompliancePack.OutputDetailDataContract[] ReadOutputDetails(
            Guid request);

        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetOutputDetails",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetOutputDetailsResponse"
            )]
        global::Pharmacy.DataContract.CompliancePack.OutputDetailDataContract[] GetOutputDetails(OutputNumber request);

        /// <summary>
        /// Schedules are read by Guid and summaries by OutputNumber, and each comes back as an
        /// array.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetOutputDetailSchedules",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetOutputDetailSchedulesResponse"
            )]
        OutputDetailScheduleDataContract[] GetOutputDetailSchedules(Guid request);
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetOutputDetailSummaries",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetOutputDetailSummariesResponse")]
        OutputDetailSummaryDataContract[] GetOutputDetailSummaries(OutputNumber request);

        /// <summary>
        /// Takes a List&lt;Guid&gt; and returns the CompliancePack OutputDataContract array,
        /// qualified with global:: as above.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/ReadOutputs",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/ReadOutputsResponse"
            )]
        global::Pharmacy.DataContract.CompliancePack.OutputDataContract[] ReadOutputs(List<Guid> request);

        #endregion

        #region Professional Services

        /// <summary>
        /// AttachImages and DetachImages share PrescriptionAttachedImagesDataContract and both
        /// return nothing; the multi-prescription variant takes a list contract and returns a bool.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/AttachImages",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/AttachImagesResponse")]
        void AttachImages(PrescriptionAttachedImagesDataContract request);
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/AttachImagesToMultiplePrescriptions",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/AttachImagesToMultiplePrescriptionsResponse")]
        bool AttachImagesToMultiplePrescriptions(PrescriptionAttachedImagesDataContractList request);

        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/DetachImages",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/DetachImagesResponse")]
        void DetachImages(PrescriptionAttachedImagesDataContract request);

        /// <summary>
        /// GetAttachedImages returns a collection contract, while ReadListAttachedImages takes a
        /// Guid array and returns a plain FileInfoDataContract array.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetAttachedImages",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetAttachedImagesResponse")]
        FileInfoDataContractCollection GetAttachedImages(GetAttachedImagesDataContract request);

        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/ReadListAttachedImages",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/ReadListAttachedImagesResponse")]
        FileInfoDataContract[] ReadListAttachedImages(Guid[] request);
        #endregion
        #region Transfer
        /// <summary>
        /// Transfer read with its own parameter contract, returning the full prescription service
        /// contract.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/GetTransferPrescriptionService",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/GetTransferPrescriptionServiceResponse")]
        PrescriptionServiceDataContract GetTransferPrescriptionService(GetTransferPrescriptionServiceParamDataContract request);
        #endregion
        #region Compoud

        /// <summary>
        /// A string goes in and a string array comes out; a null string is sent as a nil element.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/SearchCompoundName",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/SearchCompoundNameResponse")]
        string[] SearchCompoundName(string request);
        #endregion
        #region Read

        /// <summary>
        /// Read and Update use Infrastructure prefixes and the bare names Read and Update; those
        /// names form the body wrapper elements, so they must match the service.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/Read",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/ReadResponse")]
        PrescriptionDataContract Read(Guid uniqueId);

        #endregion
        #region Update

        /// <summary>
        /// Sends the whole PrescriptionDataContract that Read returns; being void, it gives the
        /// caller nothing back.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/Update",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/UpdateResponse")]
        void Update(PrescriptionDataContract request);

        #endregion

        #region Bill Summary

        /// <summary>
        /// Counts come back as an array of count contracts for the Guid named uniqueId.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PrescriptionService/GetPrescriptionTotalCounts",
            ReplyAction="http://Infrastructure.Services.Contract/PrescriptionService/GetPrescriptionTotalCountsResponse")]
        PrescriptionCountDataContract[] GetPrescriptionTotalCounts(Guid uniqueId);

        /// <summary>
        /// Balance items are read as an array, keyed by a bare Guid passed as request.
        /// </summary>
        [OperationContract(Action="http://Infrastructure.Services.Contract/PrescriptionService/GetPrescriptionServiceBalanceOwings",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/GetPrescriptionServiceBalanceOwingsResponse")]
        PrescriptionServiceBalanceOwingItemDataContract[] GetPrescriptionServiceBalanceOwings(Guid request);
        #endregion

        /// <summary>
        /// Uses the Infrastructure prefix and returns a single service contract for the Guid.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/GetFirstNarcoticPrescriptionService",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/GetFirstNarcoticPrescriptionServiceResponse")]
        PrescriptionServiceDataContract GetFirstNarcoticPrescriptionService(Guid request);

        #region DataContext

        /// <summary>
        /// Returns a PrescriptionDataContext rather than a type named as a data contract; it still
        /// has to be serializable by the data contract serializer to cross the wire.
        /// </summary>
        [OperationContract(Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionDataContext",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/GetPrescriptionDataContextResponse")]
        PrescriptionDataContext GetPrescriptionDataContext(ReadPrescriptionServiceDataContract request);
        #endregion
        #region Billing

        /// <summary>
        /// Void and keyed by a Guid; nothing computed on the service is returned to the caller.
        /// </summary>
        [OperationContract(Action = "http://Infrastructure.Services.Contract/PrescriptionService/UpdateInvoiceTotals",
            ReplyAction = "http://Infrastructure.Services.Contract/PrescriptionService/UpdateInvoiceTotalsResponse")]
        void UpdateInvoiceTotals(Guid request);

        #endregion
        #region Compliance Pack

        /// <summary>
        /// Statistics for one Guid come back as an array; the next call takes no argument and
        /// returns a single statistic contract.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetPackStatistics",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/GetPackStatisticsResponse")]
        PackStatisticsDataContract[] GetPackStatistics(Guid request);

        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetCompliancePackStatistic",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetCompliancePackStatisticResponse"
            )]
        CompliancePackStatisticDataContract GetCompliancePackStatistic();

        /// <summary>
        /// The linked member search uses its own parameter and result contracts.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/SearchLinkedPharmacies",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/SearchLinkedPharmaciesResponse")]
        LinkedMembersSearchResultsDataContract SearchLinkedPharmacies(LinkedMembersSearchParamDataContract request);

        /// <summary>
        /// Each status update call in this block returns a bool from the service and takes its own
        /// request contract, for single, batch or combined output and detail changes.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/UpdateOutputStatus",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/UpdateOutputStatusResponse")]
        bool UpdateOutputStatus(UpdateStatusOutputDataContract request);

        /// <summary>
        /// The whole batch goes in one message and one bool comes back for it, so the reply reports
        /// no outcome per detail.
        /// </summary>
        [OperationContract(
                      Action = "http://Pharmacy.Services.Contract/PrescriptionService/BatchUpdateOutputDetailStatus",
                      ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/BatchUpdateOutputDetailStatusResponse")]
        bool BatchUpdateOutputDetailStatus(BatchUpdateStatusOutputDetailDataContract request);


        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/UpdateOutputDetailStatus",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/UpdateOutputDetailStatusResponse")]
        bool UpdateOutputDetailStatus(UpdateStatusOutputDetailDataContract request);

        /// <summary>
        /// Updates output status and detail status together in one batch, again answered by one
        /// bool for the whole request.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/BatchUpdateStatusAndDetailStatus",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/BatchUpdateStatusAndDetailStatusResponse")]
        bool BatchUpdateStatusAndDetailStatus(BatchUpdateStatusOutputAndDetailStatusDataContract request);
        
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/UpdateOutputsStatusAndDetailStatus",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/UpdateOutputsStatusAndDetailStatusResponse")]
        bool UpdateOutputsStatusAndDetailStatus(UpdateStatusOutputListAndDetailsDataContract request);

        /// <summary>
        /// Rejection also answers with a bool rather than being void.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/RejectOutputDetails",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/RejectOutputDetailsResponse")]
        bool RejectOutputDetails(RejectOutputDetailsDataContract request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/UpdateStatusAndDetailStatus",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/UpdateStatusAndDetailStatusResponse")]
        bool UpdateStatusAndDetailStatus(UpdateStatusOutputAndDetailStatusDataContract request);

        #endregion
        #region Prescription Served By

        /// <summary>
        /// The add is void, and the read after it takes no argument, so nothing in that request
        /// selects which history comes back.
        /// </summary>
        [OperationContract(
            Action="http://Pharmacy.Services.Contract/PrescriptionService/AddRecentHealthProfessionalToCacheHistory",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/AddRecentHealthProfessionalToCacheHistoryResponse")]
        void AddRecentHealthProfessionalToCacheHistory(UpdateCacheHistoryDataContract request);

        [OperationContract(
            Action="http://Pharmacy.Services.Contract/PrescriptionService/ReadRecentHealthProfessionalsCacheHistory",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/ReadRecentHealthProfessionalsCacheHistoryResponse")]
        HealthProfessionalCacheHistoryDisplayDataContract[] ReadRecentHealthProfessionalsCacheHistory();
        #endregion
        #region Claim

        /// <summary>
        /// BuildClaimMessage and FileReversalClaim take the same BaseClaimRequestDataContract, so
        /// one request object can be sent to either.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/BuildClaimMessage",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/BuildClaimMessageResponse")]
        ClaimMessageDataContract BuildClaimMessage(BaseClaimRequestDataContract request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/FileReversalClaim",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/FileReversalClaim")]
        ClaimResponseDataContract FileReversalClaim(BaseClaimRequestDataContract request);

        /// <summary>
        /// Sends an AreSameServiceDataContract and receives the same type back, so the answer is
        /// read from the returned instance, not from the one sent.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/AreSameService",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/AreSameServiceResponse")]
        AreSameServiceDataContract AreSameService(AreSameServiceDataContract request);

        /// <summary>
        /// Void refresh keyed by a Guid, with no result in the reply.
        /// </summary>
        [OperationContract(
            Action="http://Pharmacy.Services.Contract/PrescriptionService/RefreshARDetailFromSource",
            ReplyAction = "http://Pharmacy.Services.Contract/PrescriptionService/RefreshARDetailFromSourceResponse")]
        void RefreshARDetailFromSource(Guid request);
        #endregion
        /// <summary>
        /// Reuses the generic aggregate search wrapper, here closed over PricingPolicyDataContract.
        /// </summary>
        [OperationContract(
            Action= "http://Pharmacy.Services.Contract/PrescriptionService/SearchPricingPolicies",
            ReplyAction= "http://Pharmacy.Services.Contract/PrescriptionService/SearchPricingPoliciesResponse")]
        AggregateSearchResultDataContract<PricingPolicyDataContract> SearchPricingPolicies(
            PricingPolicySearchCriteriaDataContract request);
        #region Dispensing

        /// <summary>
        /// Patient search with its own parameter and results contracts; the whole result set
        /// arrives in one reply.
        /// </summary>
        [OperationContract(
            Action =
                "http://Pharmacy.Services.Contract/PrescriptionService/SearchPatient",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/SearchPatientResponse"
            )]
        PatientSearchResultsDataContract SearchPatient(PatientSearchParamDataContract request);
        #endregion
        #region AR

        /// <summary>
        /// The modification read uses paired request and result contracts.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/GetCompliancePackModifications",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/GetCompliancePackModificationsResponse")]
        GetCompliancePackModificationsResultDataContract GetCompliancePackModifications(
            GetCompliancePackModificationsDataContract request);

        /// <summary>
        /// Takes an array of OutputStatus values, the same input type as
        /// ReadDispenserOutputsByStatus, and returns summary contracts.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/GetCompliancePackSummaryList",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/GetCompliancePackSummaryListResponse")]
        CompliancePackSummaryDataContract[] GetCompliancePackSummaryList(OutputStatus[] request);

        /// <summary>
        /// The work order read and the data-entry editor read each use paired request and result
        /// contracts.
        /// </summary>
        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetCreateWorkOrderInformation",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetCreateWorkOrderInformationResponse")]
        CreateWorkOrderInformationDataContract GetCreateWorkOrderInformation(
            GetCreateWorkOrderInformationRequestDataContract request);

        [OperationContract(
            Action = "http://Pharmacy.Services.Contract/PrescriptionService/GetRxDataEntryTaskItemEditorInformation",
            ReplyAction =
                "http://Pharmacy.Services.Contract/PrescriptionService/GetRxDataEntryTaskItemEditorInformationResponse")]
        RxDataEntryTaskItemEditorInformationDataContract GetRxDataEntryTaskItemEditorInformation(
            GetRxDataEntryTaskItemEditorInformationRequestDataContract request);

        /// <summary>
        /// The status change is void, and ReadTaskItem reads a single task item back by Guid.
        /// </summary>
        [OperationContract(
            Action="http://Pharmacy.Services.Contract/PrescriptionService/ChangeTaskItemStatus",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/ChangeTaskItemStatusResponse")]
        void ChangeTaskItemStatus(ChangeTaskItemStatusDataContract request);

        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/ReadTaskItem",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/ReadTaskItemResponse")]
        TaskItemDataContract ReadTaskItem(Guid request);

        #endregion

        #region DatabaseSync

        /// <summary>
        /// The Action uses a ConfigurationService path although it is declared on this
        /// PrescriptionService contract, and dispatch follows that literal string. The clone comes
        /// back as one byte array inside a single reply, so the binding's maximum received message
        /// size limits it.
        /// </summary>
        [OperationContract(
            Action="http://Pharmacy.Services.Contract/ConfigurationService/CloneDatabase",
            ReplyAction="http://Pharmacy.Services.Contract/ConfigurationService/CloneDatabaseResponse")]
        byte[] CloneDatabase(CloneDatabaseDataContract request);

        #endregion

        /// <summary>
        /// Sends a summary contract and receives the same type back; the populated fields are in
        /// the returned instance, and the one sent is left unchanged on the client.
        /// </summary>
        [OperationContract(Action="http://Pharmacy.Services.Contract/PrescriptionService/PopulateSummaryFields",
            ReplyAction="http://Pharmacy.Services.Contract/PrescriptionService/PopulateSummaryFieldsResponse")]
        DisPrescriptionServiceSummaryDataContract PopulateSummaryFields(
            DisPrescriptionServiceSummaryDataContract request);
    }
}
