/*
 * Acts as the presentation-side gateway for patient screens, turning UI requests into calls on the
 * pharmacy CDM, patient, prescription, professional-service, note and task service clients. Each
 * client comes from an injected factory at the moment an operation runs, so no client object is
 * kept between calls. Searches go through a small shared list of SearchController instances. Most
 * other asynchronous reads and writes go through a list of QueueableController instances: the
 * public method hands a queue a private worker plus the caller's callback, and the worker makes
 * the service call. A few members call a client directly and return the result to the caller, and
 * province and country lists come from HardcodedCollections without any service call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using MedicalConditionDataContract = Infrastructure.DataContract.CDM.MedicalConditionDataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.DataContract;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Message.Note;
using Pharmacy.DataContract.Notification;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Controller.Params;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Both controller lists are static, so every instance of this class shares the same search and
    /// queue controllers. The integer used in each SearchControllers or QueueableControllers lookup
    /// ties an operation to its controller. The only per-instance state is the six client
    /// factories.
    /// </summary>
    public class PatientModuleController : IPatientModuleController
    {
        readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClientFactory;
        readonly Func<IProfessionalServiceSimpleClient> _professionalServiceClientFactory;
        /// <summary>
        /// Called like the other factory fields to obtain a note service client;
        /// GetPreMergeClinicalNotesCallback calls it once for each side of a merge.
        /// </summary>
        readonly Func<INoteServiceSimpleClient> _noteClient;
        readonly Func<ITaskServiceSimpleClient> _taskClientFactory;
        /// <summary>
        /// Five search controllers are created. Index 0 is shared by the patient, health provider,
        /// establishment, reaction and administration route searches. Medical condition, dispensing
        /// option and allergen searches each use their own slot: 2, 3 and 4.
        /// </summary>
        static readonly List<SearchController> SearchControllers = SearchController.InitList(5);
        /// <summary>
        /// One queue controller is created per name, in the listed order, so a name's position here
        /// is the index used elsewhere in the class. Inserting or reordering a name shifts every
        /// later index. For example, ReadConsentForm is position 14, and both ReadConsentForm and
        /// CancelReadConsentForm depend on that. GetLastPrescriptionServiceListAsync uses position
        /// 27 and RecoverDeletedPrescriptionServicesAsync uses position 28, the last two entries.
        /// </summary>
        static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
            "PatientModuleController.SearchMergedPatients"
            , "PatientModuleController.GetPatient", "PatientModuleController.PrecalculateMerge"
            , "PatientModuleController.GetPrescriptionPreMergeData"
            , "PatientModuleController.ReadHealthProfessional"
            , "PatientModuleController.ExtractAllergenCollectionFromMedication"
            , "PatientModuleController.ReadPatientAccessHistory"
            , "PatientModuleController.AreSameService"
            , "PatientModuleController.ReadGroupPatientList"
            , "PatientModuleController.GetCompliancePackOutputDetails"
            , "PatientModuleController.GetProfileByUniqueIds"
            , "PatientModuleController.GetClinicalServicePreMergeData"
            , "PatientModuleController.GetClinicalNotesPreMergeData"
            , "PatientModuleController.GetInsuranceCoveragePreMergeData"
            , "PatientModuleController.ReadConsentForm"
            , "PatientModuleController.PharmacyLinkGetUserAccount"
            , "PatientModuleController.GetPreAuthorizedRefillInfoAsync"
            , "PatientModuleController.CreatePreAuthorizedRefill"
            , "PatientModuleController.UpdatePreAuthorizedRefill"
            , "PatientModuleController.GetPatientPreAuthorizedRefillsAsync"
            , "PatientModuleController.GetPreAuthorizedRefillsAsync"
            , "PatientModuleController.ReadAllPreAuthorizedRefillsAsync"
            , "PatientModuleController.GetPreAuthorizedRefillsTotalCount"
            , "PatientModuleController.GetPreAuthorizedRefillInfoNextRefillAsync"
            , "PatientModuleController.UpdatePreAuthorizedRefillNextRefill"
            , "PatientModuleController.PreAuthorizedRefillResetForNextOperation"
            , "PatientModuleController.GetPharmacyLinkPatientNotificationRecipients"
            , "PatientModuleController.GetLastPrescriptionServiceListAsync"
            , "PatientModuleController.GetDeletedPrescriptionServicesAsync"
            );

        /// <summary>
        /// Only stores the factories. None is invoked here, so no service client is obtained until
        /// an operation runs.
        /// </summary>
        public PatientModuleController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory, Func<IPatientServiceSimpleClient> patientClientFactory, Func<IPrescriptionServiceSimpleClient> prescriptionClientFactory,
            Func<IProfessionalServiceSimpleClient> professionalServiceClientFactory, Func<INoteServiceSimpleClient> noteClient, Func<ITaskServiceSimpleClient> taskClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _patientClientFactory = patientClientFactory;
            _prescriptionClientFactory = prescriptionClientFactory;
            _professionalServiceClientFactory = professionalServiceClientFactory;
            _noteClient = noteClient;
            _taskClientFactory = taskClientFactory;
        }

        /// <summary>
        /// Hands the criteria, the private SearchPatient worker and the callback to the shared
        /// search controller at index 0, forwarding the direct flag unchanged.
        /// </summary>
        public void SearchPatient(PatientSearchParametersDataContract searchCriteria, Action<AggregateSearchResultDataContract<PatientSearchResultDataContract>> callback, bool direct)
        {
            SearchControllers[0].Search(searchCriteria, SearchPatient, callback, direct);
        }

        /// <summary>
        /// Runs the same patient-service search as the private worker, but synchronously and
        /// without the search controller, returning the page straight to the caller.
        /// </summary>
        public AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchPatientLoadNextPage(PatientSearchParametersDataContract searchCriteria)
        {
            return _patientClientFactory().SearchPatient(searchCriteria);
        }

        /// <summary>
        /// Uses the search controller at index 2, whose worker combines two separate searches into
        /// one result.
        /// </summary>
        public void SearchMedicalCondition(MedicalConditionSearchParam param, Action<MedicalConditionSearchResult> callback, bool direct)
        {
            SearchControllers[2].Search(param, SearchMedicalCondition, callback, direct);
        }

        /// <summary>
        /// Direct CDM query returning one result page to the caller. Unlike SearchMedicalCondition,
        /// it does not also search patient-service conditions.
        /// </summary>
        public AggregateSearchResultDataContract<MedicalConditionDataContract> SearchMedicalConditionLoadNextPage(MedicalConditionSearchCriteriaDataContract medicalConditionSearchCriteria)
        {
            return _pharmacyCdmClientFactory().SearchMedicalConditions(medicalConditionSearchCriteria);
        }

        /// <summary>
        /// Only the UniqueId of the given contract is sent to the CDM service.
        /// </summary>
        public MedicalConditionDataContract ReadMedicalCondition(DataContractBase medicalCondition)
        {
            return _pharmacyCdmClientFactory().ReadMedicalCondition(medicalCondition.UniqueId);
        }

        /// <summary>
        /// Served from HardcodedCollections without any service call.
        /// </summary>
        public ProvinceDataContract[] GetProvinceList()
        {
            return HardcodedCollections.Provinces;
        }

        /// <summary>
        /// Uses the search controller at index 3 with the private worker below, which may make two
        /// service calls.
        /// </summary>
        public void SearchDispensingOption(DispensingOptionSearchParam param, Action<DispensingOptionSearchResult> callback, bool direct)
        {
            SearchControllers[3].Search(param, SearchDispensingOption, callback, true);
        }

        /// <summary>
        /// Uses the search controller at index 4.
        /// </summary>
        public void SearchAllergen(AllAllergenSearchCriteriaDataContract searchCriteria, Action<AllAllergenSearchResultDataContract> callback, bool direct)
        {
            SearchControllers[4].Search(searchCriteria, SearchAllergen, callback, direct);
        }

        /// <summary>
        /// Builds the result from up to two calls. The CDM list of all dispensing options is read
        /// only when GetGlobalDispensingOption is set; otherwise GlobalDispensingOption keeps its
        /// default. The patient-service dispensing option search always runs with
        /// param.SearchCriteria.
        /// </summary>
        DispensingOptionSearchResult SearchDispensingOption(DispensingOptionSearchParam param)
        {
            DispensingOptionSearchResult dispensingOptionSearchResult = new DispensingOptionSearchResult();

            if (param.GetGlobalDispensingOption)
                dispensingOptionSearchResult.GlobalDispensingOption = _pharmacyCdmClientFactory().ReadAllDispensingOption();

            dispensingOptionSearchResult.DispensingOption = _patientClientFactory().SearchDispensingOptions(param.SearchCriteria);

            return dispensingOptionSearchResult;
        }

        /// <summary>
        /// Worker given to the search controller by SearchPatient; it makes the same call as
        /// SearchPatientLoadNextPage.
        /// </summary>
        AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchPatient(PatientSearchParametersDataContract searchCriteria)
        {
            return _patientClientFactory().SearchPatient(searchCriteria);
        }

        /// <summary>
        /// Runs the CDM medical condition search first, then the patient-service condition search,
        /// each with its own criteria from param, and packs both into one result. The object
        /// initializer evaluates the two calls in that written order.
        /// </summary>
        MedicalConditionSearchResult SearchMedicalCondition(MedicalConditionSearchParam param)
        {
            return new MedicalConditionSearchResult
            {
                MedicalCondition = _pharmacyCdmClientFactory().SearchMedicalConditions(param.MedicalConditionSearchCriteria),
                Condition = _patientClientFactory().SearchConditions(param.ConditionSearchCriteria)
            };
        }

        AllAllergenSearchResultDataContract SearchAllergen(AllAllergenSearchCriteriaDataContract searchCriteria)
        {
            return _patientClientFactory().SearchAllergens(searchCriteria);
        }

        /// <summary>
        /// Queue index 0. The patient's id passes through the queue to the private worker of the
        /// same name.
        /// </summary>
        public void SearchMergedPatients(Guid patientUniqueId, Action<AggregateSearchResultDataContract<PatientSearchResultDataContract>> callback)
        {
            QueueableControllers[0].Enqueue(patientUniqueId, SearchMergedPatients, callback);
        }

        AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchMergedPatients(Guid patientUniqueId)
        {
            return _patientClientFactory().SearchMergedPatients(patientUniqueId);
        }

        /// <summary>
        /// Shares search controller index 0; the worker queries the CDM health professional search.
        /// </summary>
        public void SearchHealthProvider(HealthProfessionalSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<HealthProfessionalDataContract>> callback, bool direct)
        {
            SearchControllers[0].Search(searchCriteria, SearchHealthProvider, callback, direct);
        }

        AggregateSearchResultDataContract<HealthProfessionalDataContract> SearchHealthProvider(HealthProfessionalSearchCriteriaDataContract criteria)
        {
            return _pharmacyCdmClientFactory().SearchHealthProfessional(criteria);
        }

        /// <summary>
        /// Queue index 1. The queue's worker receives only the queued patientIdentification, so the
        /// lambda captures loadProfileSection to carry it into GetPatientCallback. By default the
        /// patient profile sections are loaded.
        /// </summary>
        public void GetPatient(DataContractBase patientIdentification, Action<PatientDataContract> callback, LoadProfileSection loadProfileSection = LoadProfileSection.PatientProfileSections)
        {
            QueueableControllers[1].Enqueue(patientIdentification, patientI => GetPatientCallback(patientI, loadProfileSection), callback);
        }

        /// <summary>
        /// Sends only the UniqueId from the identification, together with the requested sections,
        /// in a full-profile request.
        /// </summary>
        PatientDataContract GetPatientCallback(DataContractBase patientIdentification, LoadProfileSection loadProfileSection)
        {
            return _patientClientFactory().GetFullProfile(new PatientGetFullProfileRequest
            {
                UniqueId = patientIdentification.UniqueId,
                SectionToLoad = loadProfileSection
            });
        }

        /// <summary>
        /// Packs both patients into one param object, because the queue carries a single argument
        /// to PrecalculateMergeCallback; queue index 2.
        /// </summary>
        public void PrecalculateMerge(DataContractBase sourceIdentification, DataContractBase destinationIdentification, Action<PatientPreMergeDataContract> callback)
        {
            PatientPreMergeParamDataContract patientPreMergeParam = new PatientPreMergeParamDataContract { SourceIdentification = sourceIdentification, DestinationIdentification = destinationIdentification };

            QueueableControllers[2].Enqueue(patientPreMergeParam, PrecalculateMergeCallback, callback);
        }

        /// <summary>
        /// Queue index 3. The worker reads the last prescription services for both the source and
        /// the destination patient.
        /// </summary>
        public void GetPrescriptionPreMergeData(DataContractBase sourceIdentification, DataContractBase destinationIdentification, Action<PrescriptionPreMergeDataContract> callback)
        {
            PatientPreMergeParamDataContract patientPreMergeParam = new PatientPreMergeParamDataContract { SourceIdentification = sourceIdentification, DestinationIdentification = destinationIdentification };

            QueueableControllers[3].Enqueue(patientPreMergeParam, GetPreMergeLastPrescriptionListCallback, callback);
        }

        /// <summary>
        /// Shares search controller index 0 with the patient, health provider, reaction and
        /// administration route searches.
        /// </summary>
        public void SearchEstablishment(EstablishmentSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<EstablishmentDataContract>> callback, bool direct)
        {
            SearchControllers[0].Search(searchCriteria, SearchEstablishment, callback, direct);
        }

        /// <summary>
        /// Queue index 4. The public synchronous overload below is the worker, so callers can also
        /// read a health professional directly.
        /// </summary>
        public void ReadHealthProfessional(ReadHealthProfessionalParam readHealthProfessionalParam, Action<ReadHealthProfessionalResult> readHealthProfessionalCallback)
        {
            QueueableControllers[4].Enqueue(readHealthProfessionalParam, ReadHealthProfessional, readHealthProfessionalCallback);
        }

        /// <summary>
        /// Copies the incoming param into the result next to the health professional, so the
        /// receiver of the result can tell which request it answers.
        /// </summary>
        public ReadHealthProfessionalResult ReadHealthProfessional(ReadHealthProfessionalParam readHealthProfessionalParam)
        {
            return new ReadHealthProfessionalResult
            {
                HealthProfessional = _pharmacyCdmClientFactory().ReadHealthProfessional(readHealthProfessionalParam.HealthProfessionalUniqueId),
                Param = readHealthProfessionalParam
            };
        }

        /// <summary>
        /// Queue index 5.
        /// </summary>
        public void ExtractAllergenCollectionFromMedication(ExtractAllergenCollectionFromMedicationParam param, Action<ExtractAllergenCollectionFromMedicationResult> callback)
        {
            QueueableControllers[5].Enqueue(param, ExtractAllergenCollectionFromMedication, callback);
        }

        /// <summary>
        /// Synchronous CDM lookup by id, not queued.
        /// </summary>
        public IngredientDataContract ReadIngredient(Guid uniqueId)
        {
            return _pharmacyCdmClientFactory().ReadIngredient(uniqueId);
        }

        public CountryDataContract[] ReadAllCountries()
        {
            return HardcodedCollections.Countries;
        }

        /// <summary>
        /// Wraps the single standard list in a one-element array, adds the province, and returns
        /// the list from the CDM service.
        /// </summary>
        public ListDataContract ReadAllListItem(StandardList standardList, EnumCanadaProvince province)
        {
            return _pharmacyCdmClientFactory().ReadList(new ReadListArgumentDataContract { StandardLists = new[] { standardList }, Province = province });
        }

        AggregateSearchResultDataContract<EstablishmentDataContract> SearchEstablishment(EstablishmentSearchCriteriaDataContract criteria)
        {
            return _pharmacyCdmClientFactory().SearchEstablishments(criteria);
        }

        PatientPreMergeDataContract PrecalculateMergeCallback(PatientPreMergeParamDataContract patientPreMergeParam)
        {
            return _patientClientFactory().PrecalculateMerge(patientPreMergeParam);
        }

        /// <summary>
        /// Shares search controller index 0. The worker runs the same CDM medical condition search
        /// as SearchMedicalConditionLoadNextPage.
        /// </summary>
        public void SearchReaction(MedicalConditionSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<MedicalConditionDataContract>> callback, bool direct)
        {
            SearchControllers[0].Search(param, SearchReaction, callback, direct);
        }

        AggregateSearchResultDataContract<MedicalConditionDataContract> SearchReaction(MedicalConditionSearchCriteriaDataContract criteria)
        {
            return _pharmacyCdmClientFactory().SearchMedicalConditions(criteria);
        }

        /// <summary>
        /// Shares search controller index 0 with the other general searches.
        /// </summary>
        public void SearchAdministrationRoute(AdministrationRouteSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<AdministrationRouteDataContract>> callback, bool direct)
        {
            SearchControllers[0].Search(param, SearchAdministrationRoute, callback, direct);
        }

        AggregateSearchResultDataContract<AdministrationRouteDataContract> SearchAdministrationRoute(AdministrationRouteSearchCriteriaDataContract criteria)
        {
            return _pharmacyCdmClientFactory().SearchAdministrationRoute(criteria);
        }

        /// <summary>
        /// Makes two prescription-service calls, source first and then destination. Each request is
        /// built from only that side's UniqueId, and LoadTransferInfo keeps whatever the request's
        /// constructor sets.
        /// </summary>
        PrescriptionPreMergeDataContract GetPreMergeLastPrescriptionListCallback(PatientPreMergeParamDataContract patientPreMergeParam)
        {
            return new PrescriptionPreMergeDataContract
            {
                SourceLastPrescriptionServices = _prescriptionClientFactory()
                                                             .GetLastPrescriptionServiceList(new GetLastPrescriptionServiceListDataContract(patientPreMergeParam.SourceIdentification.UniqueId)),
                DestinationLastPrescriptionServices = _prescriptionClientFactory()
                                                                  .GetLastPrescriptionServiceList(new GetLastPrescriptionServiceListDataContract(patientPreMergeParam.DestinationIdentification.UniqueId))
            };
        }

        /// <summary>
        /// Result is an empty array, never null, when the CDM service returns null or no product
        /// ingredients, or when none of them has an ingredient with an AllergenType set. Example:
        /// of three product ingredients, if only one ingredient has an AllergenType, Result holds
        /// that one ingredient. Param is copied into the result first so the callback can match it
        /// to its request.
        /// </summary>
        ExtractAllergenCollectionFromMedicationResult ExtractAllergenCollectionFromMedication(ExtractAllergenCollectionFromMedicationParam param)
        {
            var result = new ExtractAllergenCollectionFromMedicationResult { Param = param };

            ProductIngredientDataContract[] productIngredientDataContracts = _pharmacyCdmClientFactory().ReadAllProductIngredients(param.AllergenUniqueId);

            if (productIngredientDataContracts == null || !productIngredientDataContracts.Any())
            {
                result.Result = new string[] { };
                return result;
            }

            // Keeps only product ingredients whose ingredient carries an allergen type; the rest
            // are dropped before the ingredients are projected out.
            List<ProductIngredientDataContract> productIngredientCollection = productIngredientDataContracts.Where(a => a.Ingredient.AllergenType != null).ToList();

            if (!productIngredientCollection.Any())
            {
                result.Result = new string[] { };
                return result;
            }

            result.Result = productIngredientCollection.Select(o => o.Ingredient).ToArray();

            return result;
        }

        /// <summary>
        /// Queue index 6. The queued string.Empty is passed through to
        /// ReadPatientAccessHistoryCallback, which ignores it and reads the history with no
        /// arguments.
        /// </summary>
        public void ReadPatientAccessHistory(Action<PatientCacheHistoryDisplayDataContract[]> callback)
        {
            QueueableControllers[6].Enqueue(string.Empty, ReadPatientAccessHistoryCallback, callback);
        }

        /// <summary>
        /// Synchronous call; the request carries only the patient's UniqueId.
        /// </summary>
        public PrescriptionServiceSummaryDataContract[] GetLastPrescriptionServiceSummaryList(Guid uniqueId)
        {
            return _prescriptionClientFactory()
                .GetLastPrescriptionServiceSummaryList(new GetLastPrescriptionServiceBasicSummaryListDataContract { PatientUniqueId = uniqueId });
        }

        /// <summary>
        /// Queue index 28, the last entry of QueueableControllers.
        /// </summary>
        public void RecoverDeletedPrescriptionServicesAsync(List<PrescriptionServiceIdentificationDataContract> ids, Action<RecoverDeletedPrescriptionServicesResultDataContract> callback)
        {
            QueueableControllers[28].Enqueue(ids, RecoverDeletedPrescriptionServices, callback);
        }

        RecoverDeletedPrescriptionServicesResultDataContract RecoverDeletedPrescriptionServices(List<PrescriptionServiceIdentificationDataContract> ids)
        {
            return _prescriptionClientFactory().RecoverDeletedPrescriptionServices(ids);
        }

        /// <summary>
        /// Synchronous form: builds the request with the transfer flag and calls the private
        /// overload directly, bypassing the queue.
        /// </summary>
        public LastPrescriptionServicesDataContract GetLastPrescriptionServiceList(Guid uniqueId, bool loadTransferInfo)
        {
            return GetLastPrescriptionServiceList(new GetLastPrescriptionServiceListDataContract(uniqueId) {LoadTransferInfo = loadTransferInfo});
        }

        /// <summary>
        /// Queue index 27. It builds the same request as the synchronous overload, so both paths
        /// send identical requests to the prescription service.
        /// </summary>
        public void GetLastPrescriptionServiceListAsync(Guid uniqueId, bool loadTransferInfo, Action<LastPrescriptionServicesDataContract> callback)
        {
            QueueableControllers[27].Enqueue(new GetLastPrescriptionServiceListDataContract(uniqueId) {LoadTransferInfo = loadTransferInfo}, GetLastPrescriptionServiceList, callback);
        }

        LastPrescriptionServicesDataContract GetLastPrescriptionServiceList(GetLastPrescriptionServiceListDataContract getLastPrescriptionServiceList)
        {
            return _prescriptionClientFactory().GetLastPrescriptionServiceList(getLastPrescriptionServiceList);
        }

        PatientCacheHistoryDisplayDataContract[] ReadPatientAccessHistoryCallback(string emptyString)
        {
            return _patientClientFactory().ReadPatientAccessHistory();
        }

        /// <summary>
        /// Queue index 7. The worker returns the prescription service's answer as a contract of the
        /// same type as the request.
        /// </summary>
        public void AreSameService(AreSameServiceDataContract dataContract, Action<AreSameServiceDataContract> callback)
        {
            QueueableControllers[7].Enqueue(dataContract, AreSameService, callback);
        }

        AreSameServiceDataContract AreSameService(AreSameServiceDataContract dataContract)
        {
            return _prescriptionClientFactory().AreSameService(dataContract);
        }

        /// <summary>
        /// Queue index 8.
        /// </summary>
        public void ReadGroupPatientList(ReadGroupPatientListDataContract dataContract, Action<List<GroupPatientListDataContract>> callback)
        {
            QueueableControllers[8].Enqueue(dataContract, ReadGroupPatientListCallback, callback);
        }

        /// <summary>
        /// Turns a null array from the patient service into an empty list, so the callback still
        /// gets a list when the service returns nothing.
        /// </summary>
        List<GroupPatientListDataContract> ReadGroupPatientListCallback(ReadGroupPatientListDataContract dataContract)
        {
            GroupPatientListDataContract[] result = _patientClientFactory().ReadGroupPatientList(dataContract);

            if (result == null)
                return new List<GroupPatientListDataContract>();

            return result.ToList();
        }

        /// <summary>
        /// Queue index 9.
        /// </summary>
        public void GetCompliancePackOutputDetails(Guid outputUniqueId, Action<CompliancePackOutputDetailsDataContract> callback)
        {
            QueueableControllers[9].Enqueue(outputUniqueId, GetCompliancePackOutputDetails, callback);
        }

        CompliancePackOutputDetailsDataContract GetCompliancePackOutputDetails(Guid outputUniqueId)
        {
            return _patientClientFactory().GetCompliancePackOutputDetails(outputUniqueId);
        }

        /// <summary>
        /// Queue index 10. The section flags are combined with a bitwise OR, so historical
        /// prescriptions are loaded in addition to the usual profile sections for every id in the
        /// array.
        /// </summary>
        public void GetProfileByUniqueIds(Guid[] patientUniqueIds, Action<PatientDataContractCollection> callback)
        {
            GetPatientProfilesDataContract dataContract = new GetPatientProfilesDataContract()
                                                              {
                                                                  PatientUniqueIds = patientUniqueIds,
                                                                  SectionToLoad = LoadProfileSection.LoadHistoricalPrescription | LoadProfileSection.PatientProfileSections
                                                              };
            QueueableControllers[10].Enqueue(dataContract, GetProfileByUniqueIds, callback);
        }

        PatientDataContractCollection GetProfileByUniqueIds(GetPatientProfilesDataContract dataContract)
        {
            return _patientClientFactory().GetProfileByUniqueIds(dataContract);
        }

        /// <summary>
        /// Queue index 11; source and destination travel together in one param object.
        /// </summary>
        public void GetClinicalServicePreMergeData(DataContractBase sourceIdentification, DataContractBase destinationIdentification, Action<ClinicalServicePreMergeDataContract> callback)
        {
            PatientPreMergeParamDataContract patientPreMergeParam = new PatientPreMergeParamDataContract { SourceIdentification = sourceIdentification, DestinationIdentification = destinationIdentification };

            QueueableControllers[11].Enqueue(patientPreMergeParam, GetPreMergeClinicalServiceListCallback, callback);
        }

        /// <summary>
        /// Reads the professional services for each side, source first. Each request holds only
        /// that patient's UniqueId.
        /// </summary>
        ClinicalServicePreMergeDataContract GetPreMergeClinicalServiceListCallback(PatientPreMergeParamDataContract patientPreMergeParam)
        {
            return new ClinicalServicePreMergeDataContract
                       {
                           SourceProfessionalServices = _professionalServiceClientFactory().GetProfessionalServices(new GetProfessionalServicesDataContract { PatientUniqueId = patientPreMergeParam.SourceIdentification.UniqueId }),
                           DestinationProfessionalServices = _professionalServiceClientFactory().GetProfessionalServices(new GetProfessionalServicesDataContract { PatientUniqueId = patientPreMergeParam.DestinationIdentification.UniqueId })
                       };
        }

        /// <summary>
        /// Queue index 12.
        /// </summary>
        public void GetClinicalNotesPreMergeData(DataContractBase sourceIdentification, DataContractBase destinationIdentification, Action<ClinicalNotesPreMergeDataContract> callback)
        {
            PatientPreMergeParamDataContract patientPreMergeParam = new PatientPreMergeParamDataContract { SourceIdentification = sourceIdentification, DestinationIdentification = destinationIdentification };

            QueueableControllers[12].Enqueue(patientPreMergeParam, GetPreMergeClinicalNotesCallback, callback);
        }

        /// <summary>
        /// Reads only notes of the Note module type (the universal notes), for each side of the merge.
        /// </summary>
        ClinicalNotesPreMergeDataContract GetPreMergeClinicalNotesCallback(PatientPreMergeParamDataContract patientPreMergeParam)
        {
            return new ClinicalNotesPreMergeDataContract
                       {
                           SourceClinicalNotes = _noteClient().ReadAll(new NotePerModuleRequest { UniqueId = patientPreMergeParam.SourceIdentification.UniqueId, ModuleType = ModuleType.Note }),
                           DestinationClinicalNotes = _noteClient().ReadAll(new NotePerModuleRequest { UniqueId = patientPreMergeParam.DestinationIdentification.UniqueId, ModuleType = ModuleType.Note })
                       };
        }

        /// <summary>
        /// Queue index 13.
        /// </summary>
        public void GetInsuranceCoveragePreMergeData(DataContractBase sourceIdentification, DataContractBase destinationIdentification, Action<InsuranceCoveragePreMergeDataContract> callback)
        {
            PatientPreMergeParamDataContract patientPreMergeParam = new PatientPreMergeParamDataContract { SourceIdentification = sourceIdentification, DestinationIdentification = destinationIdentification };

            QueueableControllers[13].Enqueue(patientPreMergeParam, GetPreMergeInsuranceCoverageCallback, callback);
        }

        /// <summary>
        /// Makes two patient-service coverage reads keyed by UniqueId, source first and then
        /// destination.
        /// </summary>
        InsuranceCoveragePreMergeDataContract GetPreMergeInsuranceCoverageCallback(PatientPreMergeParamDataContract patientPreMergeParam)
        {
            return new InsuranceCoveragePreMergeDataContract
                       {
                           SourcePatientCards = _patientClientFactory().ReadAllCoverage(patientPreMergeParam.SourceIdentification.UniqueId),
                           DestinationPatientCards = _patientClientFactory().ReadAllCoverage(patientPreMergeParam.DestinationIdentification.UniqueId)
                       };
        }

        /// <summary>
        /// Synchronous, and loads only the Family section of the full profile. By contrast,
        /// GetPatient defaults to the profile sections and goes through a queue.
        /// </summary>
        public PatientDataContract GetPatientFamily(DataContractBase patientIdentification)
        {
            return _patientClientFactory().GetFullProfile(new PatientGetFullProfileRequest
            {
                UniqueId = patientIdentification.UniqueId,
                SectionToLoad = LoadProfileSection.Family
                
            });
        }

        /// <summary>
        /// Queue index 14, the same queue CancelReadConsentForm targets. Moving this entry in
        /// QueueableControllers means changing both indices together.
        /// </summary>
        public void ReadConsentForm(Guid consentFormUniqueId, Action<ConsentFormDataContract> callback)
        {
            QueueableControllers[14].Enqueue(consentFormUniqueId, ReadConsentForm, callback);
        }

        ConsentFormDataContract ReadConsentForm(Guid consentFormUniqueId)
        {
            return _pharmacyCdmClientFactory().ReadConsentForm(consentFormUniqueId);
        }

        public void CancelReadConsentForm()
        {
            QueueableControllers[14].Cancel();
        }

        /// <summary>
        /// Synchronous CDM read, copied into a new List.
        /// </summary>
        public List<ConsentFormDataContract> ListConsentForm()
        {
            return _pharmacyCdmClientFactory().ListConsentForms().ToList();
        }

        /// <summary>
        /// Queue index 15. This Enqueue form takes a work action and a completion action. The
        /// completion is empty, so the caller gets no result or notification from here.
        /// </summary>
        public void PharmacyLinkGetUserAccount(GetUserAccountRequestDataContract request)
        {
            QueueableControllers[15].Enqueue(() => _taskClientFactory().PharmacyLinkGetUserAccount(request), () => { });
        }

        /// <summary>
        /// Targets queue index 15, the same one PharmacyLinkGetUserAccount enqueues on.
        /// </summary>
        public void CancelPharmacyLinkGetUserAccount()
        {
            QueueableControllers[15].Cancel();
        }

        /// <summary>
        /// Queue index 16, shared with CancelGetPreAuthorizedRefillInfoAsync. The same-named
        /// overload taking only the request is the worker the queue runs, and it can also be called
        /// directly.
        /// </summary>
        public void GetPreAuthorizedRefillInfoAsync(GetPreAuthorizedRefillInfoRequestDataContract getPreAuthorizedRefillInfoRequest, Action<PreAuthorizedRefillInfoDataContract> callback)
        {
            QueueableControllers[16].Enqueue(getPreAuthorizedRefillInfoRequest, GetPreAuthorizedRefillInfoAsync, callback);
        }

        public void CancelGetPreAuthorizedRefillInfoAsync()
        {
            QueueableControllers[16].Cancel();
        }

        public PreAuthorizedRefillInfoDataContract GetPreAuthorizedRefillInfoAsync(GetPreAuthorizedRefillInfoRequestDataContract getPreAuthorizedRefillInfoRequest)
        {
            return _patientClientFactory().GetPreAuthorizedRefillInfo(getPreAuthorizedRefillInfoRequest);
        }

        /// <summary>
        /// Queue index 17; the callback receives the Guid returned by the patient service.
        /// </summary>
        public void CreatePreAuthorizedRefill(PreAuthorizedRefillDataContract request, Action<Guid> callback)
        {
            QueueableControllers[17].Enqueue(request, CreatePreAuthorizedRefill, callback);
        }

        private Guid CreatePreAuthorizedRefill(PreAuthorizedRefillDataContract request)
        {
            return _patientClientFactory().CreatePreAuthorizedRefill(request);
        }

        /// <summary>
        /// Queue index 18. It has the same shape as CreatePreAuthorizedRefill and passes back the
        /// Guid the service returns.
        /// </summary>
        public void UpdatePreAuthorizedRefill(PreAuthorizedRefillDataContract request, Action<Guid> callback)
        {
            QueueableControllers[18].Enqueue(request, UpdatePreAuthorizedRefill, callback);
        }

        private Guid UpdatePreAuthorizedRefill(PreAuthorizedRefillDataContract request)
        {
            return _patientClientFactory().UpdatePreAuthorizedRefill(request);
        }

        /// <summary>
        /// Queue index 19, also used by CancelGetPatientPreAuthorizedRefillsAsync.
        /// </summary>
        public void GetPatientPreAuthorizedRefillsAsync(GetPatientPreAuthorizedRefillsRequestDataContract getPatientPreAuthorizedRefillsRequest, Action<PatientPreAuthorizedRefillsDataContract> callback)
        {
            QueueableControllers[19].Enqueue(getPatientPreAuthorizedRefillsRequest, GetPatientPreAuthorizedRefillsAsync, callback);
        }

        public PatientPreAuthorizedRefillsDataContract GetPatientPreAuthorizedRefillsAsync(GetPatientPreAuthorizedRefillsRequestDataContract getPatientPreAuthorizedRefillsRequest)
        {
            return _patientClientFactory().GetPatientPreAuthorizedRefills(getPatientPreAuthorizedRefillsRequest);
        }

        public void CancelGetPatientPreAuthorizedRefillsAsync()
        {
            QueueableControllers[19].Cancel();
        }

        /// <summary>
        /// Queue index 20, also used by CancelGetPreAuthorizedRefillsAsync.
        /// </summary>
        public void GetPreAuthorizedRefillsAsync(GetPreAuthorizedRefillsRequestDataContract getPreAuthorizedRefillsRequest, Action<List<PreAuthorizedRefillDataContract>> callback)
        {
            QueueableControllers[20].Enqueue(getPreAuthorizedRefillsRequest, GetPreAuthorizedRefillsAsync, callback);
        }

        public List<PreAuthorizedRefillDataContract> GetPreAuthorizedRefillsAsync(GetPreAuthorizedRefillsRequestDataContract getPreAuthorizedRefillsRequest)
        {
            return _patientClientFactory().GetPreAuthorizedRefills(getPreAuthorizedRefillsRequest);
        }

        public void CancelGetPreAuthorizedRefillsAsync()
        {
            QueueableControllers[20].Cancel();
        }

        /// <summary>
        /// Queue index 21.
        /// </summary>
        public void ReadAllPreAuthorizedRefillsForPatientsAsync(ReadAllForPatientsParamDataContract param, Action<PreAuthorizedRefillsForPatientsDataContract> callback)
        {
            QueueableControllers[21].Enqueue(param, ReadAllPreAuthorizedRefillsForPatients, callback);
        }

        public PreAuthorizedRefillsForPatientsDataContract ReadAllPreAuthorizedRefillsForPatients(ReadAllForPatientsParamDataContract param)
        {
            return _patientClientFactory().ReadAllPreAuthorizedRefillsForPatients(param);
        }

        /// <summary>
        /// Queue index 22. The worker ignores the queued 0 and asks the patient service for the
        /// total with no argument.
        /// </summary>
        public void GetPreAuthorizedRefillsTotalCount(Action<int> callback)
        {
            QueueableControllers[22].Enqueue(0, GetPreAuthorizedRefillsTotalCount, callback);
        }

        private int GetPreAuthorizedRefillsTotalCount(int empty)
        {
            return _patientClientFactory().GetPreAuthorizedRefillsTotalCount();
        }

        /// <summary>
        /// Queue index 23, shared with CancelGetPreAuthorizedRefillInfoNextRefillAsync.
        /// </summary>
        public void GetPreAuthorizedRefillInfoNextRefillAsync(GetPreAuthorizedRefillInfoNextRefillRequestDataContract getPreAuthorizedRefillInfoNextRefillRequest, Action<PreAuthorizedRefillInfoNextRefillDataContract> callback)
        {
            QueueableControllers[23].Enqueue(getPreAuthorizedRefillInfoNextRefillRequest, GetPreAuthorizedRefillInfoNextRefillAsync, callback);
        }

        public void CancelGetPreAuthorizedRefillInfoNextRefillAsync()
        {
            QueueableControllers[23].Cancel();
        }

        public PreAuthorizedRefillInfoNextRefillDataContract GetPreAuthorizedRefillInfoNextRefillAsync(GetPreAuthorizedRefillInfoNextRefillRequestDataContract getPreAuthorizedRefillInfoNextRefillRequest)
        {
            return _patientClientFactory().GetPreAuthorizedRefillInfoNextRefill(getPreAuthorizedRefillInfoNextRefillRequest);
        }

        /// <summary>
        /// Runs directly on the caller, with no queue and no callback.
        /// </summary>
        public void UpdateNextContactedPreAuthorizedRefill(UpdateNextContactedPreAuthorizedRefillDataContract request)
        {
            _patientClientFactory().UpdateNextContactedPreAuthorizedRefill(request);
        }

        /// <summary>
        /// Queue index 24; the callback gets the refill contract returned by the service.
        /// </summary>
        public void UpdatePreAuthorizedRefillNextRefill(PreAuthorizedRefillDataContract request, Action<PreAuthorizedRefillDataContract> callback)
        {
            QueueableControllers[24].Enqueue(request, UpdatePreAuthorizedRefillNextRefill, callback);
        }

        private PreAuthorizedRefillDataContract UpdatePreAuthorizedRefillNextRefill(PreAuthorizedRefillDataContract request)
        {
            return _patientClientFactory().UpdatePreAuthorizedRefillNextRefill(request);
        }

        /// <summary>
        /// Queue index 25. The callback discards its argument, so the caller learns nothing about
        /// completion.
        /// </summary>
        public void PreAuthorizedRefillResetForNextOperation(Guid preAuthorizedRefillUniqueId)
        {
            QueueableControllers[25].Enqueue(preAuthorizedRefillUniqueId, InternalPreAuthorizedRefillResetForNextOperation, _ => { });
        }

        /// <summary>
        /// Returns null so the work fits the Enqueue form that produces a result; nothing from the
        /// service call is used here.
        /// </summary>
        private object InternalPreAuthorizedRefillResetForNextOperation(Guid preAuthorizedRefillUniqueId)
        {
            _patientClientFactory().PreAuthorizedRefillResetForNextOperation(preAuthorizedRefillUniqueId);
            return null;
        }

        /// <summary>
        /// Queue index 26. It uses the same action-based Enqueue form as
        /// PharmacyLinkGetUserAccount, with an empty completion action.
        /// </summary>
        public void GetPharmacyLinkPatientNotificationRecipients(GetPharmacyLinkPatientNotificationRecipientsRequestDataContract request)
        {
            QueueableControllers[26].Enqueue(() => _taskClientFactory().GetPharmacyLinkPatientNotificationRecipients(request), () => { });
        }
    }
}
