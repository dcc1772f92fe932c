/*
 * Declares the operations a patient module screen uses: searches for patients, allergens, medical
 * conditions, reactions, establishments and routes, next-page loads, patient reads and merges,
 * reference lists, prescription service history, consent forms, PharmacyLink account calls and
 * pre-authorized refills. Most calls return nothing and pass their result to a callback, and many
 * long-running reads have a matching Cancel method that takes no parameters. A few reads, such as
 * the health professional read and the last prescription services read, come in both blocking and
 * callback forms.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using MedicalConditionDataContract = Infrastructure.DataContract.CDM.MedicalConditionDataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller.Params;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
    public interface IPatientModuleController
    {
        /// <summary>
        /// The result type is qualified through DataContract.Search. SearchPatientLoadNextPage and
        /// SearchMergedPatients use the same aggregate type, so one handler can display first
        /// pages, later pages and merged patients.
        /// </summary>
        void SearchPatient(PatientSearchParametersDataContract searchCriteria, Action<AggregateSearchResultDataContract<DataContract.Search.PatientSearchResultDataContract>> callback, bool direct);
        void SearchMedicalCondition(MedicalConditionSearchParam param, Action<MedicalConditionSearchResult> callback, bool direct);
        void SearchDispensingOption(DispensingOptionSearchParam param, Action<DispensingOptionSearchResult> callback, bool direct);
        void SearchAllergen(AllAllergenSearchCriteriaDataContract searchCriteria, Action<AllAllergenSearchResultDataContract> callback, bool direct);
        /// <summary>
        /// Takes only the patient's unique id and has no direct flag, unlike the other searches
        /// here.
        /// </summary>
        void SearchMergedPatients(Guid patientUniqueId, Action<AggregateSearchResultDataContract<DataContract.Search.PatientSearchResultDataContract>> callback);
        void SearchHealthProvider(HealthProfessionalSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<HealthProfessionalDataContract>> callback, bool direct);
        /// <summary>
        /// loadProfileSection is optional, so callers that leave it out pass
        /// LoadProfileSection.All.
        /// </summary>
        void GetPatient(Infrastructure.DataContract.DataContractBase patientIdentification, Action<PatientDataContract> callback, LoadProfileSection loadProfileSection = LoadProfileSection.All);
        /// <summary>
        /// PrecalculateMerge and the Get...PreMergeData methods all take the source identification
        /// first and the destination second. Each reports its own pre-merge contract, covering the
        /// patient, prescription, clinical service, clinical notes or insurance coverage data.
        /// </summary>
        void PrecalculateMerge(Infrastructure.DataContract.DataContractBase sourceIdentification, Infrastructure.DataContract.DataContractBase destinationIdentification, Action<PatientPreMergeDataContract> callback);
        void SearchReaction(MedicalConditionSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<MedicalConditionDataContract>> callback, bool direct);
        void SearchEstablishment(EstablishmentSearchCriteriaDataContract searchCriteria, Action<AggregateSearchResultDataContract<EstablishmentDataContract>> callback, bool direct);
        void SearchAdministrationRoute(AdministrationRouteSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<AdministrationRouteDataContract>> callback, bool direct);

        void GetPrescriptionPreMergeData(DataContractBase sourceIdentification, Infrastructure.DataContract.DataContractBase destinationIdentification, Action<PrescriptionPreMergeDataContract> callback);

        /// <summary>
        /// ReadHealthProfessional is overloaded. This form returns nothing and calls the callback,
        /// while the next form blocks and returns the same ReadHealthProfessionalResult for the
        /// same parameter.
        /// </summary>
        void ReadHealthProfessional(ReadHealthProfessionalParam readHealthProfessionalParam, Action<ReadHealthProfessionalResult> readHealthProfessionalCallback);
        ReadHealthProfessionalResult ReadHealthProfessional(ReadHealthProfessionalParam readHealthProfessionalParam);

        void ExtractAllergenCollectionFromMedication(ExtractAllergenCollectionFromMedicationParam param, Action<ExtractAllergenCollectionFromMedicationResult> callback);

        #region Search Next page Controllers

        /// <summary>
        /// Next-page loads return their page directly instead of through a callback, and the
        /// patient one reuses the PatientSearchParametersDataContract of SearchPatient.
        /// </summary>
        AggregateSearchResultDataContract<DataContract.Search.PatientSearchResultDataContract> SearchPatientLoadNextPage(PatientSearchParametersDataContract searchCriteria);
        /// <summary>
        /// Takes MedicalConditionSearchCriteriaDataContract, the criteria type of SearchReaction,
        /// not the MedicalConditionSearchParam of SearchMedicalCondition. Its result type is the
        /// CDM MedicalConditionDataContract selected by the using alias.
        /// </summary>
        AggregateSearchResultDataContract<MedicalConditionDataContract> SearchMedicalConditionLoadNextPage(MedicalConditionSearchCriteriaDataContract medicalConditionSearchCriteria);
        #endregion

        /// <summary>
        /// Takes any DataContractBase as the identification and returns the CDM medical condition
        /// chosen by the using alias.
        /// </summary>
        MedicalConditionDataContract ReadMedicalCondition(Infrastructure.DataContract.DataContractBase medicalCondition);
        ProvinceDataContract[] GetProvinceList();

        /// <summary>
        /// Takes a Guid, like IPatientController.ReadIngredient, whereas the clinical information
        /// controller's ReadIngredient takes a DataContractBase.
        /// </summary>
        IngredientDataContract ReadIngredient(Guid uniqueId);
        CountryDataContract[] ReadAllCountries();
        /// <summary>
        /// Returns a single ListDataContract selected by both a StandardList and a province value.
        /// </summary>
        ListDataContract ReadAllListItem(StandardList standardList, EnumCanadaProvince province); 
        void ReadPatientAccessHistory(Action<PatientCacheHistoryDisplayDataContract[]> callback);
        PrescriptionServiceSummaryDataContract[] GetLastPrescriptionServiceSummaryList(Guid uniqueId);
        /// <summary>
        /// This read has a blocking form here and an Async form below with the same uniqueId and
        /// loadTransferInfo parameters. The Async form returns nothing and hands the result to the
        /// callback.
        /// </summary>
        LastPrescriptionServicesDataContract GetLastPrescriptionServiceList(Guid uniqueId, bool loadTransferInfo);
        void GetLastPrescriptionServiceListAsync(Guid uniqueId, bool loadTransferInfo, Action<LastPrescriptionServicesDataContract> callback);
        /// <summary>
        /// The callback receives an AreSameServiceDataContract, the same type as the request.
        /// </summary>
        void AreSameService(AreSameServiceDataContract dataContract, Action<AreSameServiceDataContract> callback);

        void ReadGroupPatientList(ReadGroupPatientListDataContract dataContract, Action<List<GroupPatientListDataContract>> callback);

        void GetCompliancePackOutputDetails(Guid outputUniqueId, Action<DataContract.CompliancePack.CompliancePackOutputDetailsDataContract> callback);

        /// <summary>
        /// Takes an array of patient unique ids and delivers all of the profiles together as one
        /// PatientDataContractCollection.
        /// </summary>
        void GetProfileByUniqueIds(Guid[] patientUniqueIds, Action<PatientDataContractCollection> callback);

        void GetClinicalServicePreMergeData(DataContractBase sourceIdentification, DataContractBase destinationIdentification, Action<ClinicalServicePreMergeDataContract> callback);

        void GetClinicalNotesPreMergeData(DataContractBase sourceIdentification, DataContractBase destinationIdentification, Action<ClinicalNotesPreMergeDataContract> callback);

        void GetInsuranceCoveragePreMergeData(DataContractBase sourceIdentification, DataContractBase destinationIdentification, Action<InsuranceCoveragePreMergeDataContract> callback);

        /// <summary>
        /// Read all the patient and patient guardian information.
        /// </summary>
        PatientDataContract GetPatientFamily(DataContractBase patientIdentification);

        void ReadConsentForm(Guid consentFormUniqueId, Action<ConsentFormDataContract> callback);

        /// <summary>
        /// Takes no argument, so it identifies no particular ReadConsentForm call.
        /// </summary>
        void CancelReadConsentForm();

        List<ConsentFormDataContract> ListConsentForm();

        /// <summary>
        /// Returns nothing and has no callback, so no account data is handed back through this
        /// signature. CancelPharmacyLinkGetUserAccount is its matching cancel.
        /// </summary>
        void PharmacyLinkGetUserAccount(GetUserAccountRequestDataContract request);

        void CancelPharmacyLinkGetUserAccount();

        void GetPreAuthorizedRefillInfoAsync(GetPreAuthorizedRefillInfoRequestDataContract getPreAuthorizedRefillInfoRequest, Action<PreAuthorizedRefillInfoDataContract> callback);

        void CancelGetPreAuthorizedRefillInfoAsync();

        /// <summary>
        /// CreatePreAuthorizedRefill and UpdatePreAuthorizedRefill both take a
        /// PreAuthorizedRefillDataContract and report a Guid to the callback, while
        /// UpdatePreAuthorizedRefillNextRefill reports a PreAuthorizedRefillDataContract instead.
        /// </summary>
        void CreatePreAuthorizedRefill(PreAuthorizedRefillDataContract request, Action<Guid> callback);

        void UpdatePreAuthorizedRefill(PreAuthorizedRefillDataContract request, Action<Guid> callback);

        void UpdatePreAuthorizedRefillNextRefill(PreAuthorizedRefillDataContract request, Action<PreAuthorizedRefillDataContract> callback);

        void GetPatientPreAuthorizedRefillsAsync(GetPatientPreAuthorizedRefillsRequestDataContract getPatientPreAuthorizedRefillsRequest, Action<PatientPreAuthorizedRefillsDataContract> callback);

        void CancelGetPatientPreAuthorizedRefillsAsync();

        void GetPreAuthorizedRefillsAsync(GetPreAuthorizedRefillsRequestDataContract getPreAuthorizedRefillsRequest, Action<List<PreAuthorizedRefillDataContract>> callback);

        void CancelGetPreAuthorizedRefillsAsync();

        /// <summary>
        /// Unlike the Get...Async pre-authorized refill reads around it, this read has no matching
        /// Cancel method.
        /// </summary>
        void ReadAllPreAuthorizedRefillsForPatientsAsync(ReadAllForPatientsParamDataContract param, Action<PreAuthorizedRefillsForPatientsDataContract> callback);

        /// <summary>
        /// Get the total count of pre authorized refills
        /// </summary>
        /// <param name="callback">The callback to be executed</param>
        void GetPreAuthorizedRefillsTotalCount(Action<int> callback);

        /// <summary>
        /// Each Get...Async pre-authorized refill read in this interface is followed by a Cancel
        /// method that takes no parameters and names no call.
        /// </summary>
        void GetPreAuthorizedRefillInfoNextRefillAsync(GetPreAuthorizedRefillInfoNextRefillRequestDataContract getPreAuthorizedRefillInfoNextRefillRequest, Action<PreAuthorizedRefillInfoNextRefillDataContract> callback);

        void CancelGetPreAuthorizedRefillInfoNextRefillAsync();

        void UpdateNextContactedPreAuthorizedRefill(UpdateNextContactedPreAuthorizedRefillDataContract request);

        /// <summary>
        /// Takes only the refill's unique id and returns nothing, so the caller gets no result from
        /// this signature.
        /// </summary>
        void PreAuthorizedRefillResetForNextOperation(Guid preAuthorizedRefillUniqueId);

        void GetPharmacyLinkPatientNotificationRecipients(GetPharmacyLinkPatientNotificationRecipientsRequestDataContract request);

        /// <summary>
        /// Takes a list of prescription service identifications and reports one combined result,
        /// typed from the DataContract.CompliancePack namespace, to the callback.
        /// </summary>
        void RecoverDeletedPrescriptionServicesAsync(List<PrescriptionServiceIdentificationDataContract> ids, Action<DataContract.CompliancePack.RecoverDeletedPrescriptionServicesResultDataContract> callback);
    }
}
