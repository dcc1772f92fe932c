/*
 * Exposes the prescription service operations as ordinary method calls on an internal proxy class.
 * Each operation method makes a single call to the inherited Execute helper. It passes the
 * same-named operation of the typed Channel as a delegate, along with the caller's Request
 * envelope, and returns the Response that Execute produces without inspecting it. The class
 * declares no fields, so every method works through the channel, call manager factory and
 * credential provider held by the CredentialChannel base. EndPointAddress reads and reassigns the
 * address of that base's endpoint.
 */
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.CacheHistory;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Log;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.USS;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    using Infrastructure.Interface;

    using DataContract;

    using DataContract.Message;

    using DataContract.Common;

    using DataContract.Enum;

    using DataContract.Search;
    
    using DataContract.CDM;

    using CompliancePack = Pharmacy.DataContract.CompliancePack;

    /// <summary>
    /// No access modifier is given, so the class is internal and only its own assembly or friend
    /// assemblies can name it. The generic argument IPrescriptionServiceClientChannel fixes the
    /// type of the inherited Channel property, which is why each Channel.X below is an operation of
    /// that contract. Some members spell out Infrastructure.DataContract.… or global:: names so
    /// that the name binds the same way whatever the many imported namespaces declare. global::
    /// also starts the lookup at the root namespace instead of inside Infrastructure.Proxy.
    /// </summary>
    class PrescriptionServiceClient : CredentialChannel<IPrescriptionServiceClientChannel>, IEndPointAddress, IPrescriptionService, IRequestResponseService
    {
        /// <summary>
        /// Keeps nothing itself: both dependencies go straight to the base. The call manager
        /// arrives as a factory delegate rather than an instance, so the base decides when and how
        /// often a manager is created.
        /// </summary>
        public PrescriptionServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential) : base(serviceCallManagerFactory, serviceCredential)
        {
        }
        
        /// <summary>
        /// Satisfies IEndPointAddress through the inherited Endpoint. No copy of the address is
        /// kept here, so a get after a set returns whatever the base endpoint now holds.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get
            {
                return base.Endpoint.Address;
            }
            set
            {
                // Writes straight through to the base endpoint; this class performs no null check
                // or validation on the new address.
                base.Endpoint.Address = value;
            }
        }

        /// <summary>
        /// Sends a whole list of stakeholder records in one request. The reply payload is an
        /// EmptyDataContract, so the only data returned is whatever the Response envelope itself
        /// carries.
        /// </summary>
        public Response<EmptyDataContract> AddOrUpdateStakeHolders(Request<List<AddOrUpdateStakeHolderDataContract>> request)
        {
            // Channel.AddOrUpdateStakeHolders is a method group converted to a delegate, so the
            // Channel property is read here and the delegate binds to the instance it returns;
            // Execute then decides how the request reaches it. The two type arguments must match
            // the channel operation's parameter and return types exactly, or the conversion fails
            // at compile time. Every method below repeats this pattern.
            return Execute<Request<List<AddOrUpdateStakeHolderDataContract>>, Response<EmptyDataContract>>(Channel.AddOrUpdateStakeHolders, request);
        }

        /// <summary>
        /// Feeds the recent health professional cache history; the read side in this class is
        /// ReadRecentHealthProfessionalsCacheHistory, which returns display records instead of this
        /// update contract.
        /// </summary>
        public Response<EmptyDataContract> AddRecentHealthProfessionalToCacheHistory(Request<UpdateCacheHistoryDataContract> request)
        {
            return Execute<Request<UpdateCacheHistoryDataContract>, Response<EmptyDataContract>>(Channel.AddRecentHealthProfessionalToCacheHistory, request);
        }

        /// <summary>
        /// Single-payload counterpart of AddOrUpdateStakeHolders: one
        /// ApplyStakeHolderChangesDataContract rather than a list, and again an EmptyDataContract
        /// reply.
        /// </summary>
        public Response<EmptyDataContract> ApplyStakeHolderChanges(Request<ApplyStakeHolderChangesDataContract> request)
        {
            return Execute<Request<ApplyStakeHolderChangesDataContract>, Response<EmptyDataContract>>(Channel.ApplyStakeHolderChanges, request);
        }
        /// <summary>
        /// Request and response use the same contract type, so the answer comes back as a returned
        /// AreSameServiceDataContract rather than a bare bool; read it from the returned object,
        /// not from the one sent.
        /// </summary>
        public Response<AreSameServiceDataContract> AreSameService(Request<AreSameServiceDataContract> request)
        {
            return Execute<Request<AreSameServiceDataContract>, Response<AreSameServiceDataContract>>(Channel.AreSameService, request);
        }

        /// <summary>
        /// Shares its payload type with DetachImages; the two differ only in which channel
        /// operation the delegate targets.
        /// </summary>
        public Response<EmptyDataContract> AttachImages(Request<PrescriptionAttachedImagesDataContract> request)
        {
            return Execute<Request<PrescriptionAttachedImagesDataContract>, Response<EmptyDataContract>>(Channel.AttachImages, request);
        }

        /// <summary>
        /// List form of AttachImages covering several prescriptions at once. Unlike the single
        /// form, it returns a bool payload in addition to the envelope.
        /// </summary>
        public Response<bool> AttachImagesToMultiplePrescriptions(Request<PrescriptionAttachedImagesDataContractList> request)
        {
            return Execute<Request<PrescriptionAttachedImagesDataContractList>, Response<bool>>(Channel.AttachImagesToMultiplePrescriptions, request);
        }

        /// <summary>
        /// Batch form of UpdateOutputDetailStatus; both report through a bool payload.
        /// </summary>
        public Response<bool> BatchUpdateOutputDetailStatus(Request<BatchUpdateStatusOutputDetailDataContract> request)
        {
            return Execute<Request<BatchUpdateStatusOutputDetailDataContract>, Response<bool>>(Channel.BatchUpdateOutputDetailStatus, request);
        }

        /// <summary>
        /// Batch form of UpdateStatusAndDetailStatus. The whole batch travels inside one
        /// BatchUpdateStatusOutputAndDetailStatusDataContract rather than as a list.
        /// </summary>
        public Response<bool> BatchUpdateStatusAndDetailStatus(Request<BatchUpdateStatusOutputAndDetailStatusDataContract> request)
        {
            return Execute<Request<BatchUpdateStatusOutputAndDetailStatusDataContract>, Response<bool>>(Channel.BatchUpdateStatusAndDetailStatus, request);
        }

        /// <summary>
        /// Takes the same BaseClaimRequestDataContract as FileReversalClaim, so one request object
        /// can go to either operation. This one returns only a ClaimMessageDataContract.
        /// </summary>
        public Response<ClaimMessageDataContract> BuildClaimMessage(Request<BaseClaimRequestDataContract> request)
        {
            return Execute<Request<BaseClaimRequestDataContract>, Response<ClaimMessageDataContract>>(Channel.BuildClaimMessage, request);
        }
        
        /// <summary>
        /// Pricing inputs go out as one contract and the computed values come back as a separate
        /// result type; no arithmetic happens in this proxy.
        /// </summary>
        public Response<PricingCalculationResultDataContract> CalculateRxPrice(Request<PricingCalculationDataContract> request)
        {
            return Execute<Request<PricingCalculationDataContract>, Response<PricingCalculationResultDataContract>>(Channel.CalculateRxPrice, request);
        }

        /// <summary>
        /// Needs the full ChangeTaskItemStatusDataContract, whereas ReadTaskItem identifies a task
        /// by its Guid alone.
        /// </summary>
        public Response<EmptyDataContract> ChangeTaskItemStatus(Request<ChangeTaskItemStatusDataContract> request)
        {
            return Execute<Request<ChangeTaskItemStatusDataContract>, Response<EmptyDataContract>>(Channel.ChangeTaskItemStatus, request);
        }

        /// <summary>
        /// The only operation here whose payload is a raw byte array. The proxy hands the bytes
        /// back untouched, so any decoding or storage is left to the caller.
        /// </summary>
        public Response<byte[]> CloneDatabase(Request<CloneDatabaseDataContract> request)
        {
            return Execute<Request<CloneDatabaseDataContract>, Response<byte[]>>(Channel.CloneDatabase, request);
        }

        /// <summary>
        /// The note operations use three request shapes: this create contract, a full
        /// PatientCompliancePackNoteDataContract for UpdatePatientCompliancePackNote and a bare
        /// Guid for DeletePatientCompliancePackNote.
        /// </summary>
        public Response<EmptyDataContract> CreatePatientCompliancePackNote(Request<CreatePatientCompliancePackNoteDataContract> request)
        {
            return Execute<Request<CreatePatientCompliancePackNoteDataContract>, Response<EmptyDataContract>>(Channel.CreatePatientCompliancePackNote, request);
        }
        
        /// <summary>
        /// Single-item form of CreatePrescriptionsForConversion, returning one
        /// ConversionDataContractBase instead of an array.
        /// </summary>
        public Response<ConversionDataContractBase> CreatePrescriptionForConversion(Request<PrescriptionForConversionDataContract> request)
        {
            return Execute<Request<PrescriptionForConversionDataContract>, Response<ConversionDataContractBase>>(Channel.CreatePrescriptionForConversion, request);
        }

        /// <summary>
        /// Request and response share PrescriptionServiceDataContract, the type
        /// UpdatePrescriptionService takes and GetPrescriptionService returns. A result can
        /// therefore be wrapped in a new Request for those calls.
        /// </summary>
        public Response<PrescriptionServiceDataContract> CreatePrescriptionWithFirstService(Request<PrescriptionServiceDataContract> request)
        {
            return Execute<Request<PrescriptionServiceDataContract>, Response<PrescriptionServiceDataContract>>(Channel.CreatePrescriptionWithFirstService, request);
        }

        /// <summary>
        /// Array form of CreatePrescriptionForConversion. Nothing here checks that the returned
        /// array has the same length or order as the one sent.
        /// </summary>
        public Response<ConversionDataContractBase[]> CreatePrescriptionsForConversion(Request<PrescriptionForConversionDataContract[]> request)
        {
            return Execute<Request<PrescriptionForConversionDataContract[]>, Response<ConversionDataContractBase[]>>(Channel.CreatePrescriptionsForConversion, request);
        }

        /// <summary>
        /// Sends a PatientCompliancePackDataContract; the reply carries no payload beyond the
        /// envelope.
        /// </summary>
        public Response<EmptyDataContract> CreateUpdatePatientCompliancePackParameter(Request<PatientCompliancePackDataContract> request)
        {
            return Execute<Request<PatientCompliancePackDataContract>, Response<EmptyDataContract>>(Channel.CreateUpdatePatientCompliancePackParameter, request);
        }

        /// <summary>
        /// Deletes several outputs by Guid in one call, the same id-list shape that ReadOutputs
        /// accepts. An empty or duplicate-containing list is forwarded as is, since this method
        /// checks nothing.
        /// </summary>
        public Response<EmptyDataContract> DeleteOutputs(Request<List<Guid>> request)
        {
            return Execute<Request<List<Guid>>, Response<EmptyDataContract>>(Channel.DeleteOutputs, request);
        }

        /// <summary>
        /// Identifies the note by Guid only, unlike UpdatePatientCompliancePackNote, which sends
        /// the whole note.
        /// </summary>
        public Response<EmptyDataContract> DeletePatientCompliancePackNote(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<EmptyDataContract>>(Channel.DeletePatientCompliancePackNote, request);
        }
        
        /// <summary>
        /// Identifies its target through a general DataContractBase payload, the same request shape
        /// used by Read, GetPricingDetails and several other lookups here.
        /// </summary>
        public Response<EmptyDataContract> DeletePrescriptionService(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<EmptyDataContract>>(Channel.DeletePrescriptionService, request);
        }

        /// <summary>
        /// One delete serves both kinds of printing preference.
        /// SaveCompliancePackPrintingPreference and SaveMarChartPrintingPreference both return a
        /// DataContractBase, which matches this payload type.
        /// </summary>
        public Response<EmptyDataContract> DeletePrintingPreference(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<EmptyDataContract>>(Channel.DeletePrintingPreference, request);
        }

        /// <summary>
        /// Mirror of AttachImages with the same payload type; this class offers no list form for
        /// detaching.
        /// </summary>
        public Response<EmptyDataContract> DetachImages(Request<PrescriptionAttachedImagesDataContract> request)
        {
            return Execute<Request<PrescriptionAttachedImagesDataContract>, Response<EmptyDataContract>>(Channel.DetachImages, request);
        }

        /// <summary>
        /// Returns a ClaimResponseDataContract, whereas BuildClaimMessage, given the same request
        /// type, returns the built message.
        /// </summary>
        public Response<ClaimResponseDataContract> FileReversalClaim(Request<BaseClaimRequestDataContract> request)
        {
            return Execute<Request<BaseClaimRequestDataContract>, Response<ClaimResponseDataContract>>(Channel.FileReversalClaim, request);
        }
        
        /// <summary>
        /// The result is a list of Guid and compliance-pack pairs rather than a dictionary, so
        /// repeated Guid keys can appear; building a dictionary from it would throw on them. The
        /// global:: prefix pins CompliancePackDataContract to Infrastructure.DataContract.CDM,
        /// keeping it apart from the CompliancePack alias declared for the Pharmacy namespace.
        /// </summary>
        public Response<List<KeyValuePair<Guid, global::Infrastructure.DataContract.CDM.CompliancePackDataContract>>> GetAllPrescriptionServicesAndPatientsCompliancePacks(Request<List<Guid>> request)
        {
            return Execute<Request<List<Guid>>, Response<List<KeyValuePair<Guid, global::Infrastructure.DataContract.CDM.CompliancePackDataContract>>>>(Channel.GetAllPrescriptionServicesAndPatientsCompliancePacks, request);
        }
        
        /// <summary>
        /// Returned as IEnumerable, so the static type offers no Count or indexer; callers needing
        /// either must copy the cards into a list.
        /// </summary>
        public Response<IEnumerable<PatientCardDataContract>> GetApplicableCoverageCards(Request<PrescriptionCoverageCardSearchParamDataContract> request)
        {
            return Execute<Request<PrescriptionCoverageCardSearchParamDataContract>, Response<IEnumerable<PatientCardDataContract>>>(Channel.GetApplicableCoverageCards, request);
        }

        /// <summary>
        /// Returns a FileInfoDataContractCollection for one query. ReadListAttachedImages instead
        /// takes an array of Guids and returns a plain FileInfoDataContract array.
        /// </summary>
        public Response<FileInfoDataContractCollection> GetAttachedImages(Request<GetAttachedImagesDataContract> request)
        {
            return Execute<Request<GetAttachedImagesDataContract>, Response<FileInfoDataContractCollection>>(Channel.GetAttachedImages, request);
        }

        /// <summary>
        /// Returns the same single-service type as GetPrescriptionService and
        /// GetPrescriptionServiceByTxNumber, so callers can switch lookups without changing how
        /// they read the result.
        /// </summary>
        public Response<PrescriptionServiceDataContract> GetByServiceIndex(Request<GetByServiceIndexDataContract> request)
        {
            return Execute<Request<GetByServiceIndexDataContract>, Response<PrescriptionServiceDataContract>>(Channel.GetByServiceIndex, request);
        }
        
        /// <summary>
        /// Layout criteria go out in their own request contract, and a single layout comes back.
        /// </summary>
        public Response<CompliancePackLayoutDataContract> GetCompliancePackLayout(Request<GetCompliancePackLayoutRequestDataContract> request)
        {
            return Execute<Request<GetCompliancePackLayoutRequestDataContract>, Response<CompliancePackLayoutDataContract>>(Channel.GetCompliancePackLayout, request);
        }

        /// <summary>
        /// Modification criteria and results use separate contract types, unlike AreSameService,
        /// which reuses one type both ways.
        /// </summary>
        public Response<GetCompliancePackModificationsResultDataContract> GetCompliancePackModifications(Request<GetCompliancePackModificationsDataContract> request)
        {
            return Execute<Request<GetCompliancePackModificationsDataContract>, Response<GetCompliancePackModificationsResultDataContract>>(Channel.GetCompliancePackModifications, request);
        }

        /// <summary>
        /// The payload is an EmptyDataContract, so the request holds no parameters beyond whatever
        /// the Request envelope itself carries.
        /// </summary>
        public Response<CompliancePackStatisticDataContract> GetCompliancePackStatistic(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<CompliancePackStatisticDataContract>>(Channel.GetCompliancePackStatistic, request);
        }

        /// <summary>
        /// Filters by an array of OutputStatus values, the same request shape as
        /// ReadDispenserOutputsByStatus, but returns summaries instead of full outputs.
        /// </summary>
        public Response<CompliancePackSummaryDataContract[]> GetCompliancePackSummaryList(Request<OutputStatus[]> request)
        {
            return Execute<Request<OutputStatus[]>, Response<CompliancePackSummaryDataContract[]>>(Channel.GetCompliancePackSummaryList, request);
        }

        /// <summary>
        /// Gathers what work order creation needs into one CreateWorkOrderInformationDataContract.
        /// </summary>
        public Response<CreateWorkOrderInformationDataContract> GetCreateWorkOrderInformation(Request<GetCreateWorkOrderInformationRequestDataContract> request)
        {
            return Execute<Request<GetCreateWorkOrderInformationRequestDataContract>, Response<CreateWorkOrderInformationDataContract>>(Channel.GetCreateWorkOrderInformation, request);
        }

        /// <summary>
        /// Returns printable data as a PrintingDataContract; this proxy prints nothing itself.
        /// </summary>
        public Response<PrintingDataContract> GetFaxCoverPage(Request<FaxCoverPageDetailsDataContract> request)
        {
            return Execute<Request<FaxCoverPageDetailsDataContract>, Response<PrintingDataContract>>(Channel.GetFaxCoverPage, request);
        }

        /// <summary>
        /// Keyed by a single Guid and returns at most one service payload, not a list.
        /// </summary>
        public Response<PrescriptionServiceDataContract> GetFirstNarcoticPrescriptionService(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<PrescriptionServiceDataContract>>(Channel.GetFirstNarcoticPrescriptionService, request);
        }
        
        /// <summary>
        /// Shares the Guid-array request shape with GetStopDetailFromPrescriptions. Each returns
        /// one aggregate result for the whole array, not one result per Guid.
        /// </summary>
        public Response<GetHoaCalendarResultDataContract> GetHoaDetailFromPrescriptions(Request<Guid[]> request)
        {
            return Execute<Request<Guid[]>, Response<GetHoaCalendarResultDataContract>>(Channel.GetHoaDetailFromPrescriptions, request);
        }
        
        /// <summary>
        /// Batch criteria go out in one contract and the matching prescriptions return inside one
        /// result contract.
        /// </summary>
        public Response<GetInBatchPrescriptionsResultDataContract> GetInBatchPrescriptions(Request<GetInBatchPrescriptionsDataContract> request)
        {
            return Execute<Request<GetInBatchPrescriptionsDataContract>, Response<GetInBatchPrescriptionsResultDataContract>>(Channel.GetInBatchPrescriptions, request);
        }

        /// <summary>
        /// The GetLastPrescriptionService lookups key on an RxNumber, a TxNumber or a
        /// DataContractBase, and all return GetLastPrescriptionServiceDataContract.
        /// </summary>
        public Response<GetLastPrescriptionServiceDataContract> GetLastPrescriptionService(Request<RxNumber> request)
        {
            return Execute<Request<RxNumber>, Response<GetLastPrescriptionServiceDataContract>>(Channel.GetLastPrescriptionService, request);
        }
        
        /// <summary>
        /// TxNumber-keyed variant of GetLastPrescriptionService with the same result type.
        /// </summary>
        public Response<GetLastPrescriptionServiceDataContract> GetLastPrescriptionServiceByTxNumber(Request<TxNumber> request)
        {
            return Execute<Request<TxNumber>, Response<GetLastPrescriptionServiceDataContract>>(Channel.GetLastPrescriptionServiceByTxNumber, request);
        }

        /// <summary>
        /// Keyed by a general DataContractBase rather than a number type.
        /// </summary>
        public Response<GetLastPrescriptionServiceDataContract> GetLastPrescriptionServiceByUniqueId(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<GetLastPrescriptionServiceDataContract>>(Channel.GetLastPrescriptionServiceByUniqueId, request);
        }

        /// <summary>
        /// Takes the same criteria type as GetLastPrescriptionServiceSummaryList but returns the
        /// complete summary list contract instead of a summary array.
        /// </summary>
        public Response<PrescriptionServiceCompleteSummaryListDataContract> GetLastPrescriptionServiceCompleteSummaryList(Request<GetLastPrescriptionServiceBasicSummaryListDataContract> request)
        {
            return Execute<Request<GetLastPrescriptionServiceBasicSummaryListDataContract>, Response<PrescriptionServiceCompleteSummaryListDataContract>>(Channel.GetLastPrescriptionServiceCompleteSummaryList, request);
        }

        /// <summary>
        /// A list of Guids in, a list of results out. Nothing here checks that the result count or
        /// order matches the ids sent.
        /// </summary>
        public Response<List<GetLastPrescriptionServiceDataContract>> GetLastPrescriptionServiceDataContractList(Request<List<Guid>> request)
        {
            return Execute<Request<List<Guid>>, Response<List<GetLastPrescriptionServiceDataContract>>>(Channel.GetLastPrescriptionServiceDataContractList, request);
        }

        /// <summary>
        /// Keyed like GetLastPrescriptionServiceByTxNumber but returns an identifiers contract
        /// instead of the full last-service contract.
        /// </summary>
        public Response<GetLastPrescriptionServiceIdentifiersDataContract> GetLastPrescriptionServiceIdentifiersByTxNumber(Request<TxNumber> request)
        {
            return Execute<Request<TxNumber>, Response<GetLastPrescriptionServiceIdentifiersDataContract>>(Channel.GetLastPrescriptionServiceIdentifiersByTxNumber, request);
        }
        
        /// <summary>
        /// Criteria and results both travel as single wrapper contracts rather than bare
        /// collections.
        /// </summary>
        public Response<LastPrescriptionServicesDataContract> GetLastPrescriptionServiceList(Request<GetLastPrescriptionServiceListDataContract> request)
        {
            return Execute<Request<GetLastPrescriptionServiceListDataContract>, Response<LastPrescriptionServicesDataContract>>(Channel.GetLastPrescriptionServiceList, request);
        }

        /// <summary>
        /// Summary-array variant of GetLastPrescriptionServiceCompleteSummaryList, sharing its
        /// request type.
        /// </summary>
        public Response<PrescriptionServiceSummaryDataContract[]> GetLastPrescriptionServiceSummaryList(Request<GetLastPrescriptionServiceBasicSummaryListDataContract> request)
        {
            return Execute<Request<GetLastPrescriptionServiceBasicSummaryListDataContract>, Response<PrescriptionServiceSummaryDataContract[]>>(Channel.GetLastPrescriptionServiceSummaryList, request);
        }
        
        /// <summary>
        /// List form of GetLastPrescriptionService, sending several RxNumbers in one request.
        /// </summary>
        public Response<List<GetLastPrescriptionServiceDataContract>> GetLastPrescriptionServices(Request<List<RxNumber>> request)
        {
            return Execute<Request<List<RxNumber>>, Response<List<GetLastPrescriptionServiceDataContract>>>(Channel.GetLastPrescriptionServices, request);
        }

        /// <summary>
        /// Sends a list of Guids and receives an array of PrescriptionServiceSignatureDataContract.
        /// </summary>
        public Response<PrescriptionServiceSignatureDataContract[]> GetListStakeholder(Request<List<Guid>> request)
        {
            return Execute<Request<List<Guid>>, Response<PrescriptionServiceSignatureDataContract[]>>(Channel.GetListStakeholder, request);
        }

        /// <summary>
        /// Batch call: an array of query contracts goes out and an array of result contracts comes
        /// back in the one response.
        /// </summary>
        public Response<GetMiminumCreationTimeResultDataContract[]> GetMiminumCreationTime(Request<GetMiminumCreationTimeDataContract[]> request)
        {
            return Execute<Request<GetMiminumCreationTimeDataContract[]>, Response<GetMiminumCreationTimeResultDataContract[]>>(Channel.GetMiminumCreationTime, request);
        }

        /// <summary>
        /// Returns a 64-bit value. Storing it in an int truncates anything above Int32.MaxValue
        /// (2,147,483,647), so keep it as long.
        /// </summary>
        public Response<Int64> GetNextNumber(Request<ReadGetNextSequenceNumberDataContract> request)
        {
            return Execute<Request<ReadGetNextSequenceNumberDataContract>, Response<Int64>>(Channel.GetNextNumber, request);
        }

       
        /// <summary>
        /// Keyed by one Guid and returns all matching schedules as an array, which may hold any
        /// number of entries.
        /// </summary>
        public Response<OutputDetailScheduleDataContract[]> GetOutputDetailSchedules(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<OutputDetailScheduleDataContract[]>>(Channel.GetOutputDetailSchedules, request);
        }

        /// <summary>
        /// Keyed by OutputNumber like GetOutputDetails, but returns summary records instead of full
        /// detail contracts.
        /// </summary>
        public Response<OutputDetailSummaryDataContract[]> GetOutputDetailSummaries(Request<OutputNumber> request)
        {
            return Execute<Request<OutputNumber>, Response<OutputDetailSummaryDataContract[]>>(Channel.GetOutputDetailSummaries, request);
        }

        /// <summary>
        /// Returns the same element type as ReadOutputDetails, which keys on a Guid rather than an
        /// OutputNumber.
        /// </summary>
        public Response<OutputDetailDataContract[]> GetOutputDetails(Request<OutputNumber> request)
        {
            return Execute<Request<OutputNumber>, Response<OutputDetailDataContract[]>>(Channel.GetOutputDetails, request);
        }
        
        /// <summary>
        /// The element type is written in full so that it binds to
        /// Infrastructure.DataContract.Prescription whatever the imported namespaces contain.
        /// </summary>
        public Response<Infrastructure.DataContract.Prescription.PackStatisticsDataContract[]> GetPackStatistics(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<Infrastructure.DataContract.Prescription.PackStatisticsDataContract[]>>(Channel.GetPackStatistics, request);
        }

        /// <summary>
        /// Returns one diff contract for the criteria given, unlike
        /// GetPatientCompliancePackChanges, which returns a list of change records.
        /// </summary>
        public Response<PatientCompliancePackChangeDiffDataContract> GetPatientCompliancePackChangeDiff(Request<GetPatientCompliancePackChangeDiffRequestDataContract> request)
        {
            return Execute<Request<GetPatientCompliancePackChangeDiffRequestDataContract>, Response<PatientCompliancePackChangeDiffDataContract>>(Channel.GetPatientCompliancePackChangeDiff, request);
        }

        /// <summary>
        /// Returns the changes as a List, so callers get Count and indexing directly.
        /// </summary>
        public Response<List<PatientCompliancePackChangeDataContract>> GetPatientCompliancePackChanges(Request<GetPatientCompliancePackChangesRequestDataContract> request)
        {
            return Execute<Request<GetPatientCompliancePackChangesRequestDataContract>, Response<List<PatientCompliancePackChangeDataContract>>>(Channel.GetPatientCompliancePackChanges, request);
        }

        /// <summary>
        /// History criteria go out in their own contract, and the history comes back as a list.
        /// </summary>
        public Response<List<PatientCompliancePackHistoryDataContract>> GetPatientCompliancePackHistory(Request<GetPatientCompliancePackHistoryDataContract> request)
        {
            return Execute<Request<GetPatientCompliancePackHistoryDataContract>, Response<List<PatientCompliancePackHistoryDataContract>>>(Channel.GetPatientCompliancePackHistory, request);
        }

        /// <summary>
        /// One criteria contract in and a list of per-result state contracts out.
        /// </summary>
        public Response<List<GetPatientsRxsStateResultDataContract>> GetPatientsRxsState(Request<GetPatientsRxsStateDataContract> request)
        {
            return Execute<Request<GetPatientsRxsStateDataContract>, Response<List<GetPatientsRxsStateResultDataContract>>>(Channel.GetPatientsRxsState, request);
        }

        /// <summary>
        /// Returns a 32-bit count, unlike GetPrescriptionTotalCounts, which returns an array of
        /// count contracts for the same request shape.
        /// </summary>
        public Response<int> GetPrescriptionCountIncludingDeleted(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<int>>(Channel.GetPrescriptionCountIncludingDeleted, request);
        }
        
        /// <summary>
        /// The request type is fully qualified so that it binds to
        /// Infrastructure.DataContract.Prescription regardless of the other imports.
        /// </summary>
        public Response<PrescriptionDataContext> GetPrescriptionDataContext(Request<Infrastructure.DataContract.Prescription.ReadPrescriptionServiceDataContract> request)
        {
            return Execute<Request<Infrastructure.DataContract.Prescription.ReadPrescriptionServiceDataContract>, Response<PrescriptionDataContext>>(Channel.GetPrescriptionDataContext, request);
        }

        /// <summary>
        /// The request and response contracts are both specific to Rx data entry refill.
        /// </summary>
        public Response<GetPrescriptionInformationForRxDataEntryRefillResponseDataContract> GetPrescriptionInformationForRxDataEntryRefill(Request<GetPrescriptionInformationForRxDataEntryRefillRequestDataContract> request)
        {
            return Execute<Request<GetPrescriptionInformationForRxDataEntryRefillRequestDataContract>, Response<GetPrescriptionInformationForRxDataEntryRefillResponseDataContract>>(Channel.GetPrescriptionInformationForRxDataEntryRefill, request);
        }

        /// <summary>
        /// Log criteria go out in a PrescriptionLogRequestDataContract, and a single log contract
        /// returns.
        /// </summary>
        public Response<PrescriptionLogDataContract> GetPrescriptionLog(Request<PrescriptionLogRequestDataContract> request)
        {
            return Execute<Request<PrescriptionLogRequestDataContract>, Response<PrescriptionLogDataContract>>(Channel.GetPrescriptionLog, request);
        }

        /// <summary>
        /// Primary single-service read. Its result type is what UpdatePrescriptionService accepts,
        /// allowing a read-modify-write round trip across the two calls.
        /// </summary>
        public Response<PrescriptionServiceDataContract> GetPrescriptionService(Request<GetPrescriptionServiceDataContract> request)
        {
            return Execute<Request<GetPrescriptionServiceDataContract>, Response<PrescriptionServiceDataContract>>(Channel.GetPrescriptionService, request);
        }

        /// <summary>
        /// Keyed by one Guid and returns every balance owing item found as an array.
        /// </summary>
        public Response<PrescriptionServiceBalanceOwingItemDataContract[]> GetPrescriptionServiceBalanceOwings(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<PrescriptionServiceBalanceOwingItemDataContract[]>>(Channel.GetPrescriptionServiceBalanceOwings, request);
        }

        /// <summary>
        /// TxNumber-keyed counterpart of GetPrescriptionService with the same result type.
        /// </summary>
        public Response<PrescriptionServiceDataContract> GetPrescriptionServiceByTxNumber(Request<TxNumber> request)
        {
            return Execute<Request<TxNumber>, Response<PrescriptionServiceDataContract>>(Channel.GetPrescriptionServiceByTxNumber, request);
        }
        
        /// <summary>
        /// Shares both its request and response types with GetPrescriptionServiceList; only the
        /// channel operation differs.
        /// </summary>
        public Response<PrescriptionServicesDataContract> GetPrescriptionServiceHistoryList(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PrescriptionServicesDataContract>>(Channel.GetPrescriptionServiceHistoryList, request);
        }

        /// <summary>
        /// The request is an array, but the result is a dictionary keyed by Guid, so each key
        /// appears at most once and each maps to its own ingredient array.
        /// </summary>
        public Response<Dictionary<Guid, IngredientDataContract[]>> GetPrescriptionServiceIngredients(Request<GetPrescriptionServiceIngredientsDataContract[]> request)
        {
            return Execute<Request<GetPrescriptionServiceIngredientsDataContract[]>, Response<Dictionary<Guid, IngredientDataContract[]>>>(Channel.GetPrescriptionServiceIngredients, request);
        }

        /// <summary>
        /// Shares both its request and response types with GetPrescriptionServiceHistoryList.
        /// </summary>
        public Response<PrescriptionServicesDataContract> GetPrescriptionServiceList(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PrescriptionServicesDataContract>>(Channel.GetPrescriptionServiceList, request);
        }
        
        /// <summary>
        /// Takes ids wrapped in a GuidListDataContract, not a bare List&lt;Guid&gt; as
        /// DeleteOutputs and ReadOutputs do.
        /// </summary>
        public Response<PrescriptionServiceProductDataContract[]> GetPrescriptionServiceProducts(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PrescriptionServiceProductDataContract[]>>(Channel.GetPrescriptionServiceProducts, request);
        }

        /// <summary>
        /// History criteria in, and an array of the same summary type
        /// GetLastPrescriptionServiceSummaryList returns.
        /// </summary>
        public Response<PrescriptionServiceSummaryDataContract[]> GetPrescriptionServiceSummaryHistoryList(Request<PrescriptionServiceHistoryDataContract> request)
        {
            return Execute<Request<PrescriptionServiceHistoryDataContract>, Response<PrescriptionServiceSummaryDataContract[]>>(Channel.GetPrescriptionServiceSummaryHistoryList, request);
        }

        /// <summary>
        /// Returns the same wrapper type as GetPrescriptionServiceList, built from
        /// ReadPrescriptionServicesDataContract criteria instead.
        /// </summary>
        public Response<PrescriptionServicesDataContract> GetPrescriptionServices(Request<ReadPrescriptionServicesDataContract> request)
        {
            return Execute<Request<ReadPrescriptionServicesDataContract>, Response<PrescriptionServicesDataContract>>(Channel.GetPrescriptionServices, request);
        }

        /// <summary>
        /// The counts come back as an array of contracts rather than one number.
        /// </summary>
        public Response<PrescriptionCountDataContract[]> GetPrescriptionTotalCounts(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PrescriptionCountDataContract[]>>(Channel.GetPrescriptionTotalCounts, request);
        }
        
        /// <summary>
        /// Pricing details for the target named by the DataContractBase payload; CalculateRxPrice
        /// is the call that computes a price.
        /// </summary>
        public Response<PricingDetailsDataContract> GetPricingDetails(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PricingDetailsDataContract>>(Channel.GetPricingDetails, request);
        }

        /// <summary>
        /// Returns a PrintingQueueDataContract, the exact payload type Print accepts, so the result
        /// can be wrapped and sent to Print.
        /// </summary>
        public Response<PrintingQueueDataContract> GetPrintingQueueDataContract(Request<PrintingParamDataContract> request)
        {
            return Execute<Request<PrintingParamDataContract>, Response<PrintingQueueDataContract>>(Channel.GetPrintingQueueDataContract, request);
        }

        /// <summary>
        /// Editor information for an Rx data entry task item, requested through its own contract.
        /// </summary>
        public Response<RxDataEntryTaskItemEditorInformationDataContract> GetRxDataEntryTaskItemEditorInformation(Request<GetRxDataEntryTaskItemEditorInformationRequestDataContract> request)
        {
            return Execute<Request<GetRxDataEntryTaskItemEditorInformationRequestDataContract>, Response<RxDataEntryTaskItemEditorInformationDataContract>>(Channel.GetRxDataEntryTaskItemEditorInformation, request);
        }

        /// <summary>
        /// A list of Guids in and one StakeholderTypeForServicesDataContract array out.
        /// </summary>
        public Response<StakeholderTypeForServicesDataContract[]> GetStakeholderTypeForServices(Request<List<Guid>> request)
        {
            return Execute<Request<List<Guid>>, Response<StakeholderTypeForServicesDataContract[]>>(Channel.GetStakeholderTypeForServices, request);
        }

        /// <summary>
        /// Same Guid-array request shape as GetHoaDetailFromPrescriptions, with one aggregate
        /// stop-detail result.
        /// </summary>
        public Response<GetPrescriptionListStopDetailsDataContract> GetStopDetailFromPrescriptions(Request<Guid[]> request)
        {
            return Execute<Request<Guid[]>, Response<GetPrescriptionListStopDetailsDataContract>>(Channel.GetStopDetailFromPrescriptions, request);
        }
        
        /// <summary>
        /// Returned as IEnumerable; callers needing a count or repeated access must copy it into a
        /// list.
        /// </summary>
        public Response<IEnumerable<TherapeuticComplianceDataContract>> GetTherapeuticComplianceForPatient(Request<GetTherapeuticComplianceForPatientDataContract> request)
        {
            return Execute<Request<GetTherapeuticComplianceForPatientDataContract>, Response<IEnumerable<TherapeuticComplianceDataContract>>>(Channel.GetTherapeuticComplianceForPatient, request);
        }
        
        /// <summary>
        /// Returns only Guids, which can then be sent to Guid-keyed calls such as
        /// GetLastPrescriptionServiceDataContractList.
        /// </summary>
        public Response<List<Guid>> GetTransferOutLastPrescriptionServiceUniqueIds(Request<GetTransferOutLastPrescriptionServiceUniqueIdsDataContract> request)
        {
            return Execute<Request<GetTransferOutLastPrescriptionServiceUniqueIdsDataContract>, Response<List<Guid>>>(Channel.GetTransferOutLastPrescriptionServiceUniqueIds, request);
        }
        /// <summary>
        /// Transfer lookup parameters in, and the single-service contract out.
        /// </summary>
        public Response<PrescriptionServiceDataContract> GetTransferPrescriptionService(Request<GetTransferPrescriptionServiceParamDataContract> request)
        {
            return Execute<Request<GetTransferPrescriptionServiceParamDataContract>, Response<PrescriptionServiceDataContract>>(Channel.GetTransferPrescriptionService, request);
        }
        /// <summary>
        /// A yes or no check keyed by one Guid, with the answer in the bool payload.
        /// </summary>
        public Response<bool> HasPatientCompliancePack(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<bool>>(Channel.HasPatientCompliancePack, request);
        }
        
        /// <summary>
        /// The same Guid-in, bool-out shape as HasPatientCompliancePack.
        /// </summary>
        public Response<bool> HavePrescriberWithPrescriptions(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<bool>>(Channel.HavePrescriberWithPrescriptions, request);
        }
        
        /// <summary>
        /// The same Guid-in, bool-out shape as the two checks above.
        /// </summary>
        public Response<bool> HavePrescriptionsWithPack(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<bool>>(Channel.HavePrescriptionsWithPack, request);
        }

        /// <summary>
        /// An EmptyDataContract in both directions, so the call passes and returns no payload data.
        /// </summary>
        public Response<EmptyDataContract> InitializeSequenceNumber(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<EmptyDataContract>>(Channel.InitializeSequenceNumber, request);
        }

        /// <summary>
        /// A bool usage check keyed by the appointment type's Guid.
        /// </summary>
        public Response<bool> IsAppointmentTypeUsed(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<bool>>(Channel.IsAppointmentTypeUsed, request);
        }

        /// <summary>
        /// Returns a dictionary keyed by LabTestUnit, so each unit appears at most once with its
        /// bool.
        /// </summary>
        public Response<Dictionary<LabTestUnit, bool>> IsLaboratoryTestUnitsUsed(Request<LabResultExistRequest> request)
        {
            return Execute<Request<LabResultExistRequest>, Response<Dictionary<LabTestUnit, bool>>>(Channel.IsLaboratoryTestUnitsUsed, request);
        }

        /// <summary>
        /// Single Guid-keyed bool check, unlike the per-unit dictionary that
        /// IsLaboratoryTestUnitsUsed returns.
        /// </summary>
        public Response<bool> IsLaboratoryTestsUsed(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<bool>>(Channel.IsLaboratoryTestsUsed, request);
        }

        /// <summary>
        /// A bool usage check keyed by the recipe's Guid.
        /// </summary>
        public Response<bool> IsRecipeUsedInPrescriptionCompound(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<bool>>(Channel.IsRecipeUsedInPrescriptionCompound, request);
        }

        /// <summary>
        /// The same contract type travels both ways; read the populated fields from the returned
        /// object, not from the one sent.
        /// </summary>
        public Response<DisPrescriptionServiceSummaryDataContract> PopulateSummaryFields(Request<DisPrescriptionServiceSummaryDataContract> request)
        {
            return Execute<Request<DisPrescriptionServiceSummaryDataContract>, Response<DisPrescriptionServiceSummaryDataContract>>(Channel.PopulateSummaryFields, request);
        }

        /// <summary>
        /// Sends a queue contract, such as one obtained from GetPrintingQueueDataContract, and
        /// returns no payload data.
        /// </summary>
        public Response<EmptyDataContract> Print(Request<PrintingQueueDataContract> request)
        {
            return Execute<Request<PrintingQueueDataContract>, Response<EmptyDataContract>>(Channel.Print, request);
        }

        /// <summary>
        /// Fill request parameters in and an EmptyDataContract out.
        /// </summary>
        public Response<EmptyDataContract> ProcessAutomaticFillRequest(Request<FillRequestParamDataContract> request)
        {
            return Execute<Request<FillRequestParamDataContract>, Response<EmptyDataContract>>(Channel.ProcessAutomaticFillRequest, request);
        }

        /// <summary>
        /// A dispenser message in and an EmptyDataContract out.
        /// </summary>
        public Response<EmptyDataContract> ProcessDispenserMessage(Request<DispenserMessageDataContract> request)
        {
            return Execute<Request<DispenserMessageDataContract>, Response<EmptyDataContract>>(Channel.ProcessDispenserMessage, request);
        }

        /// <summary>
        /// Returns a PrescriptionDataContract, the payload type Update accepts, so a read result
        /// can be modified and sent back through Update.
        /// </summary>
        public Response<PrescriptionDataContract> Read(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PrescriptionDataContract>>(Channel.Read, request);
        }
        
        /// <summary>
        /// An empty payload returns every compliance-pack printing preference as an array.
        /// </summary>
        public Response<PrintCompliancePackParamDataContract[]> ReadAllCompliancePackPrintingPreferences(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<PrintCompliancePackParamDataContract[]>>(Channel.ReadAllCompliancePackPrintingPreferences, request);
        }
        
        /// <summary>
        /// The MAR-chart analogue of ReadAllCompliancePackPrintingPreferences.
        /// </summary>
        public Response<PrintingMedicationAdministrationRecordParamDataContract[]> ReadAllMarChartPrintingPreferences(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<PrintingMedicationAdministrationRecordParamDataContract[]>>(Channel.ReadAllMarChartPrintingPreferences, request);
        }

        /// <summary>
        /// Keyed by one Guid and returns every note found as a List.
        /// </summary>
        public Response<List<PatientCompliancePackNoteDataContract>> ReadAllNotesForPatientCompliancePack(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<List<PatientCompliancePackNoteDataContract>>>(Channel.ReadAllNotesForPatientCompliancePack, request);
        }

        /// <summary>
        /// Single-preference read keyed by a DataContractBase, such as the one
        /// SaveCompliancePackPrintingPreference returns.
        /// </summary>
        public Response<PrintCompliancePackParamDataContract> ReadCompliancePackPrintingPreference(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PrintCompliancePackParamDataContract>>(Channel.ReadCompliancePackPrintingPreference, request);
        }

        /// <summary>
        /// Dispenser output criteria in and a single result contract out.
        /// </summary>
        public Response<ReadDispenserOutputsResultDataContract> ReadDispenserOutputs(Request<ReadDispenserOutputsDataContract> request)
        {
            return Execute<Request<ReadDispenserOutputsDataContract>, Response<ReadDispenserOutputsResultDataContract>>(Channel.ReadDispenserOutputs, request);
        }

        /// <summary>
        /// Filters by OutputStatus values like GetCompliancePackSummaryList, but returns full
        /// OutputDataContract items.
        /// </summary>
        public Response<OutputDataContract[]> ReadDispenserOutputsByStatus(Request<OutputStatus[]> request)
        {
            return Execute<Request<OutputStatus[]>, Response<OutputDataContract[]>>(Channel.ReadDispenserOutputsByStatus, request);
        }

        /// <summary>
        /// An EmptyDataContract request returns the global context in one result contract.
        /// </summary>
        public Response<ReadGlobalContextResultDataContract> ReadGlobalContext(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<ReadGlobalContextResultDataContract>>(Channel.ReadGlobalContext, request);
        }
        
        /// <summary>
        /// Array form of attached image reading keyed by Guids; it returns a plain array, not a
        /// FileInfoDataContractCollection.
        /// </summary>
        public Response<FileInfoDataContract[]> ReadListAttachedImages(Request<Guid[]> request)
        {
            return Execute<Request<Guid[]>, Response<FileInfoDataContract[]>>(Channel.ReadListAttachedImages, request);
        }

        /// <summary>
        /// Ids are wrapped in a GuidListDataContract, and the matching preferences return as an
        /// array.
        /// </summary>
        public Response<PrintCompliancePackParamDataContract[]> ReadListCompliancePackPrintingPreference(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PrintCompliancePackParamDataContract[]>>(Channel.ReadListCompliancePackPrintingPreference, request);
        }
        
        /// <summary>
        /// Single MAR-chart preference read keyed by a DataContractBase, such as the one
        /// SaveMarChartPrintingPreference returns.
        /// </summary>
        public Response<PrintingMedicationAdministrationRecordParamDataContract> ReadMarChartPrintingPreference(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PrintingMedicationAdministrationRecordParamDataContract>>(Channel.ReadMarChartPrintingPreference, request);
        }

        /// <summary>
        /// Guid-keyed counterpart of GetOutputDetails with the same result type.
        /// </summary>
        public Response<OutputDetailDataContract[]> ReadOutputDetails(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<OutputDetailDataContract[]>>(Channel.ReadOutputDetails, request);
        }

        /// <summary>
        /// Shares its List&lt;Guid&gt; request shape with DeleteOutputs.
        /// </summary>
        public Response<OutputDataContract[]> ReadOutputs(Request<List<Guid>> request)
        {
            return Execute<Request<List<Guid>>, Response<OutputDataContract[]>>(Channel.ReadOutputs, request);
        }

        /// <summary>
        /// The result type is fully qualified so that it binds to
        /// Infrastructure.DataContract.Printing regardless of the other imports.
        /// </summary>
        public Response<Infrastructure.DataContract.Printing.PrintingPreferenceDataContract> ReadPrintingPreference(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<Infrastructure.DataContract.Printing.PrintingPreferenceDataContract>>(Channel.ReadPrintingPreference, request);
        }
        
        /// <summary>
        /// The method name must keep matching its interface member; this method only forwards to
        /// the channel operation of the same spelling.
        /// </summary>
        public Response<List<Infrastructure.DataContract.Printing.PrintingPreferenceReferenceDataContract>> ReadPrintingPreferencereReferences(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<List<Infrastructure.DataContract.Printing.PrintingPreferenceReferenceDataContract>>>(Channel.ReadPrintingPreferencereReferences, request);
        }

        /// <summary>
        /// An EmptyDataContract request returns the recent health professionals as an array of
        /// display contracts.
        /// </summary>
        public Response<HealthProfessionalCacheHistoryDisplayDataContract[]> ReadRecentHealthProfessionalsCacheHistory(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<HealthProfessionalCacheHistoryDisplayDataContract[]>>(Channel.ReadRecentHealthProfessionalsCacheHistory, request);
        }
        
        /// <summary>
        /// Both type names are fully qualified to bind to Infrastructure.DataContract.Prescription.
        /// The result is an IEnumerable without Count or indexer.
        /// </summary>
        public Response<IEnumerable<Infrastructure.DataContract.Prescription.SpecificProductPrescriptionDataContract>> ReadSpecificProductPrescriptions(Request<Infrastructure.DataContract.Prescription.ReadSpecificProductPrescriptionsDataContract> request)
        {
            return Execute<Request<Infrastructure.DataContract.Prescription.ReadSpecificProductPrescriptionsDataContract>, Response<IEnumerable<Infrastructure.DataContract.Prescription.SpecificProductPrescriptionDataContract>>>(Channel.ReadSpecificProductPrescriptions, request);
        }

        /// <summary>
        /// Guid-keyed read of a single task item.
        /// </summary>
        public Response<TaskItemDataContract> ReadTaskItem(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<TaskItemDataContract>>(Channel.ReadTaskItem, request);
        }
        
        /// <summary>
        /// Identifies the services to recover with a list of identification contracts and gets back
        /// one summary result contract.
        /// </summary>
        public Response<RecoverDeletedPrescriptionServicesResultDataContract> RecoverDeletedPrescriptionServices(Request<List<PrescriptionServiceIdentificationDataContract>> request)
        {
            return Execute<Request<List<PrescriptionServiceIdentificationDataContract>>, Response<RecoverDeletedPrescriptionServicesResultDataContract>>(Channel.RecoverDeletedPrescriptionServices, request);
        }

        /// <summary>
        /// Returns a PrescriptionServiceDataContract, the type that UpdatePrescriptionService and
        /// GetPrescriptionService also use.
        /// </summary>
        public Response<PrescriptionServiceDataContract> Refill(Request<RefillPrescriptionServiceDataContract> request)
        {
            return Execute<Request<RefillPrescriptionServiceDataContract>, Response<PrescriptionServiceDataContract>>(Channel.Refill, request);
        }

        /// <summary>
        /// Takes only a Guid and returns no payload data.
        /// </summary>
        public Response<EmptyDataContract> RefreshARDetailFromSource(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<EmptyDataContract>>(Channel.RefreshARDetailFromSource, request);
        }

        /// <summary>
        /// Reports through a bool payload, like the UpdateOutput… status calls.
        /// </summary>
        public Response<bool> RejectOutputDetails(Request<RejectOutputDetailsDataContract> request)
        {
            return Execute<Request<RejectOutputDetailsDataContract>, Response<bool>>(Channel.RejectOutputDetails, request);
        }

        /// <summary>
        /// Sends a status request and gets no payload back; UpdateDispenserWorkOrderStatus is the
        /// call that carries status results.
        /// </summary>
        public Response<EmptyDataContract> RequestDispenserWorkOrderStatus(Request<DispenserStatusRequestDataContract> request)
        {
            return Execute<Request<DispenserStatusRequestDataContract>, Response<EmptyDataContract>>(Channel.RequestDispenserWorkOrderStatus, request);
        }

        /// <summary>
        /// Returns a DataContractBase that fits the payload type of
        /// ReadCompliancePackPrintingPreference and DeletePrintingPreference.
        /// </summary>
        public Response<DataContractBase> SaveCompliancePackPrintingPreference(Request<PrintCompliancePackParamDataContract> request)
        {
            return Execute<Request<PrintCompliancePackParamDataContract>, Response<DataContractBase>>(Channel.SaveCompliancePackPrintingPreference, request);
        }
        
        /// <summary>
        /// Returns a DataContractBase that fits the payload type of ReadMarChartPrintingPreference
        /// and DeletePrintingPreference.
        /// </summary>
        public Response<DataContractBase> SaveMarChartPrintingPreference(Request<PrintingMedicationAdministrationRecordParamDataContract> request)
        {
            return Execute<Request<PrintingMedicationAdministrationRecordParamDataContract>, Response<DataContractBase>>(Channel.SaveMarChartPrintingPreference, request);
        }
        
        /// <summary>
        /// A single string goes out and a string array returns; this method checks no null or empty
        /// search text.
        /// </summary>
        public Response<string[]> SearchCompoundName(Request<string> request)
        {
            return Execute<Request<string>, Response<string[]>>(Channel.SearchCompoundName, request);
        }
        
        /// <summary>
        /// Search parameters in and one result wrapper out.
        /// </summary>
        public Response<LinkedMembersSearchResultsDataContract> SearchLinkedPharmacies(Request<LinkedMembersSearchParamDataContract> request)
        {
            return Execute<Request<LinkedMembersSearchParamDataContract>, Response<LinkedMembersSearchResultsDataContract>>(Channel.SearchLinkedPharmacies, request);
        }

        /// <summary>
        /// Both the criteria and result element types are fully qualified to
        /// Infrastructure.DataContract.Prescription inside the generic aggregate result.
        /// </summary>
        public Response<AggregateSearchResultDataContract<Infrastructure.DataContract.Prescription.SearchResultOutputDataContract>> SearchOutput(Request<Infrastructure.DataContract.Prescription.OutputSearchCriteriaDataContract> request)
        {
            return Execute<Request<Infrastructure.DataContract.Prescription.OutputSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<Infrastructure.DataContract.Prescription.SearchResultOutputDataContract>>>(Channel.SearchOutput, request);
        }
        
        /// <summary>
        /// Patient search parameters in and one result wrapper out.
        /// </summary>
        public Response<PatientSearchResultsDataContract> SearchPatient(Request<PatientSearchParamDataContract> request)
        {
            return Execute<Request<PatientSearchParamDataContract>, Response<PatientSearchResultsDataContract>>(Channel.SearchPatient, request);
        }

        /// <summary>
        /// Returns the same AggregateSearchResultDataContract wrapper as SearchOutput, here holding
        /// PricingPolicyDataContract items.
        /// </summary>
        public Response<AggregateSearchResultDataContract<PricingPolicyDataContract>> SearchPricingPolicies(Request<PricingPolicySearchCriteriaDataContract> request)
        {
            return Execute<Request<PricingPolicySearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<PricingPolicyDataContract>>>(Channel.SearchPricingPolicies, request);
        }

        /// <summary>
        /// The dispenser's outcome comes back in a DispenserResultDataContract rather than an empty
        /// reply.
        /// </summary>
        public Response<DispenserResultDataContract> SendToPackagingDispenser(Request<DispenserRemoteRequestParamDataContract> request)
        {
            return Execute<Request<DispenserRemoteRequestParamDataContract>, Response<DispenserResultDataContract>>(Channel.SendToPackagingDispenser, request);
        }

        /// <summary>
        /// Sends the signing request and returns no payload data.
        /// </summary>
        public Response<EmptyDataContract> SignNewPatientCompliancePackVersion(Request<SignNewPatientCompliancePackVersionRequestDataContract> request)
        {
            return Execute<Request<SignNewPatientCompliancePackVersionRequestDataContract>, Response<EmptyDataContract>>(Channel.SignNewPatientCompliancePackVersion, request);
        }
        
        /// <summary>
        /// Accepts the PrescriptionDataContract that Read returns. The space before the argument
        /// list is insignificant to the compiler.
        /// </summary>
        public Response<EmptyDataContract> Update(Request<PrescriptionDataContract> request)
        {
            return Execute<Request<PrescriptionDataContract>, Response<EmptyDataContract>> (Channel.Update, request);
        }
        
        /// <summary>
        /// Carries status results inward; RequestDispenserWorkOrderStatus is the outbound request.
        /// </summary>
        public Response<EmptyDataContract> UpdateDispenserWorkOrderStatus(Request<DispenserStatusResultsDataContract> request)
        {
            return Execute<Request<DispenserStatusResultsDataContract>, Response<EmptyDataContract>>(Channel.UpdateDispenserWorkOrderStatus, request);
        }

        /// <summary>
        /// Takes only a Guid and returns no payload data.
        /// </summary>
        public Response<EmptyDataContract> UpdateInvoiceTotals(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<EmptyDataContract>>(Channel.UpdateInvoiceTotals, request);
        }

        /// <summary>
        /// Single-item form of BatchUpdateOutputDetailStatus, also returning a bool.
        /// </summary>
        public Response<bool> UpdateOutputDetailStatus(Request<UpdateStatusOutputDetailDataContract> request)
        {
            return Execute<Request<UpdateStatusOutputDetailDataContract>, Response<bool>>(Channel.UpdateOutputDetailStatus, request);
        }

        /// <summary>
        /// Updates one output's status and reports through a bool payload.
        /// </summary>
        public Response<bool> UpdateOutputStatus(Request<UpdateStatusOutputDataContract> request)
        {
            return Execute<Request<UpdateStatusOutputDataContract>, Response<bool>>(Channel.UpdateOutputStatus, request);
        }

        /// <summary>
        /// List-based form that updates outputs and their detail statuses together, again returning
        /// a bool.
        /// </summary>
        public Response<bool> UpdateOutputsStatusAndDetailStatus(Request<UpdateStatusOutputListAndDetailsDataContract> request)
        {
            return Execute<Request<UpdateStatusOutputListAndDetailsDataContract>, Response<bool>>(Channel.UpdateOutputsStatusAndDetailStatus, request);
        }

        /// <summary>
        /// Sends the whole note, unlike DeletePatientCompliancePackNote, which needs only its Guid.
        /// </summary>
        public Response<EmptyDataContract> UpdatePatientCompliancePackNote(Request<PatientCompliancePackNoteDataContract> request)
        {
            return Execute<Request<PatientCompliancePackNoteDataContract>, Response<EmptyDataContract>>(Channel.UpdatePatientCompliancePackNote, request);
        }

        /// <summary>
        /// Sends the signature update request and returns no payload data.
        /// </summary>
        public Response<EmptyDataContract> UpdatePatientCompliancePackSignatures(Request<UpdatePatientCompliancePackSignaturesRequestDataContract> request)
        {
            return Execute<Request<UpdatePatientCompliancePackSignaturesRequestDataContract>, Response<EmptyDataContract>>(Channel.UpdatePatientCompliancePackSignatures, request);
        }

        /// <summary>
        /// Accepts the PrescriptionServiceDataContract returned by GetPrescriptionService and
        /// similar reads, and returns no payload.
        /// </summary>
        public Response<EmptyDataContract> UpdatePrescriptionService(Request<PrescriptionServiceDataContract> request)
        {
            return Execute<Request<PrescriptionServiceDataContract>, Response<EmptyDataContract>>(Channel.UpdatePrescriptionService, request);
        }

        /// <summary>
        /// Single-output form of BatchUpdateStatusAndDetailStatus, returning a bool like the batch
        /// version.
        /// </summary>
        public Response<bool> UpdateStatusAndDetailStatus(Request<UpdateStatusOutputAndDetailStatusDataContract> request)
        {
            return Execute<Request<UpdateStatusOutputAndDetailStatusDataContract>, Response<bool>>(Channel.UpdateStatusAndDetailStatus, request);
        }
    }
}
