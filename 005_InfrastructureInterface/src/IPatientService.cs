using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Receipt;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// Contract for the PatientService
    /// </summary>
    [ServiceContract()]
    [Binding(BindingAttribute.BindingType.CyvivexServiceBinding)]
    public interface IPatientService : IRequestResponseService
    {
        #region Patient

        /// <summary>
        /// Searches the patient.
        /// </summary>
        /// <param name="patientSearchParameters">
        /// The patient search parameters data contract.
        /// Contains all available search parameters which will be build dynamically in the query.
        /// </param>
        /// <returns>The Response Enumerable containing PatientSearchResultDataContract.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<Pharmacy.DataContract.Search.PatientSearchResultDataContract>> SearchPatient(Request<Pharmacy.DataContract.Patient.PatientSearchParametersDataContract> patientSearchParameters);

        /// <summary>
        /// Search Streets by name
        /// </summary>
        /// <param name="streetNameSearchParameters">Street name Search Parameters Data Contract containing either street type or name</param>
        /// <returns>The Response Enumerable containing StreetNameSearchResultDataContract.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<StreetNameSearchResultDataContract>> SearchStreetName(Request<SearchStreetCriteriaDataContract> streetNameSearchParameters);

        /// <summary>
        /// Reads the Patient.
        /// </summary>
        /// <param name="patientRequest">The Patient request.</param>
        /// <returns>The PatientDataContract.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Patient.PatientDataContract> GetFullProfile(Request<Pharmacy.DataContract.Patient.PatientGetFullProfileRequest> patientRequest);

        /// <summary>
        /// Reads the Patient summary Profile.
        /// </summary>
        /// <param name="patientRequest"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Patient.PatientSummaryDataContract> GetSummaryProfile(Request<DataContractBase> patientRequest);

        /// <summary>
        /// Adds the Patient Full profile. 
        /// </summary>
        /// <param name="patientComposite">New PatientDataContract</param>
        /// <returns>PatientDataContract</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Patient.PatientDataContract> AddFullProfile(Request<Pharmacy.DataContract.Patient.PatientDataContract> patientComposite);

        /// <summary>
        /// Adds the patient full profiles.
        /// </summary>
        /// <param name="patients">The patients.</param>
        /// <returns>
        /// The <see cref="List{PatientDataContract}" />.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<Pharmacy.DataContract.Patient.PatientDataContract>> AddFullProfiles(Request<List<Pharmacy.DataContract.Patient.PatientForConversionDataContract>> patients);

        /// <summary>
        /// Saves the Patient.
        /// </summary>
        /// <param name="patientComposite">The Patient DataContract.</param>
        /// <returns>The PatientDataContract.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Patient.PatientDataContract> Save(Request<Pharmacy.DataContract.Patient.PatientDataContract> patientComposite);

        /// <summary>
        /// Searches the merged patients.
        /// </summary>
        /// <param name="patient">The patient.</param>
        /// <returns>
        /// list with merged patient.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<Pharmacy.DataContract.Search.PatientSearchResultDataContract>> SearchMergedPatients(Request<DataContractBase> patient);
        /// <summary>
        /// PreCalculates the Merge of Patients.
        /// </summary>
        /// <param name="request">
        /// Contains Source and Target data contract for preprocessing.
        /// It shows the consequences a merge would have BEFORE doing a merge.
        /// </param>
        /// <returns>
        /// returns an amount of data which would have beeen changed during merge.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Patient.PatientPreMergeDataContract> PrecalculateMerge(Request<Pharmacy.DataContract.Patient.PatientPreMergeParamDataContract> request);

        /// <summary>
        /// Reads the patient list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The list of <see cref="Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract">patients</see></returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract>> ReadPatientList(Request<Pharmacy.DataContract.Patient.ReadPatientListBasedOnDispenceDataContract> request);

        /// <summary>
        /// Reads the prescription list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The list of <see cref="Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract">prescription</see></returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract>> ReadPrescriptionList(Request<Pharmacy.DataContract.Patient.ReadPrescriptionListDataContract> request);

        /// <summary>
        /// Reads the treatment fidelity for the patient and the prescription.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The list of <see cref="Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract">prescription</see></returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract>> ReadTreatmentFidelity(Request<Pharmacy.DataContract.Patient.ReadTreatmentFidelityDataContract> request);

        /// <summary>
        /// Reads the patient's meds check eligibility
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The <see cref="Pharmacy.DataContract.Patient.PatientMedsCheckEligibilityDataContract">Patients Eligibility data contract</see>.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Patient.PatientMedsCheckEligibilityDataContract> ReadPatientMedsCheckEligibility(Request<Guid> request);

        /// <summary>
        /// Lists the patients by the provided contact information.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Holds PatientDataContractCollection and warning about duplicate IDs.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Patient.ListPatientsByContactInfoResponseDataContract> ListPatientsByContactInfo(Request<Pharmacy.DataContract.Patient.ListPatientsByContactInfoRequestDataContract> request);

        /// <summary>
        /// Gets the many profile by the given Guids
        /// </summary>
        /// <param name="request">List of Guids - patients uniqueIds</param>
        /// <returns>List of PatientDataContract</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Patient.PatientDataContractCollection> GetProfileByUniqueIds(Request<GetPatientProfilesDataContract> request);

        /// <summary>
        /// Searces the prescriptions of a patien
        /// </summary>
        /// <param name="request">Request containing patient unique id and search text</param>
        /// <returns>List of rx numbers</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<RxNumberSearchResultDataContract>> SearchPrescriptionsByPatient(Request<SearchStringByPatientDataContract> request);

        /// <summary>
        /// Searces the professional services of a patien
        /// </summary>
        /// <param name="request">Request containing patient unique id and search text</param>
        /// <returns>List of professional services</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ProfessionalServiceSearchResultDataContract>> SearchProfessionalServiceByPatient(Request<SearchStringByPatientDataContract> request);

        /// <summary>
        /// check if patient exists.
        /// </summary>
        /// <param name="request">Request containing patient unique id.</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> IsPatientExists(Request<Guid> request);

        /// <summary>
        /// Read Contact Info of the Patient.
        /// Read and Create if is empty
        /// Read and creat default if Read was successfull but Create fails for SOMETHING
        /// </summary>
        /// <param name="request">Patient Unique Id</param>
        /// <returns>
        /// list of ContactInfoDataContract objects.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<BindingList<ContactInfoDataContract>> ReadAllContactInfoForPatient(Request<Guid> request);

        /// <summary>
        /// Checks if scheduled fill for provided patients exist
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>true if scheduled fill exist for provided patients</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> HasScheduledTransaction(Request<List<Guid>> request);

        #endregion

        #region Coverage
        /// <summary>
        /// Read all Coverages for the patient in context.
        /// </summary>
        /// <param name="request">Empty</param>
        /// <returns>List of <see cref="Pharmacy.DataContract.Patient.PatientCardDataContract"/> 
        /// <c>empty</c> in case none were found.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Patient.PatientCardDataContract[]> ReadAllCoverage(Request<DataContractBase> request);

        /// <summary>
        /// This method retrieves the patient cumulative history for the current ramq coverage period.
        /// The result list will be composed of max 2 prescriptions, for each prescription there will be multiple contributions (charges and refunds)
        /// </summary>
        /// <returns>Prescription Service Claim List <see cref="List{PrescriptionServiceClaimResultDataContract}"/></returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<Pharmacy.DataContract.Prescription.PrescriptionServiceClaimResultDataContract>> GetRamqCumulativeContribution(Request<Guid> coverageStatusUniqueId);

        /// <summary>
        /// Determines if a cardis used or not
        /// </summary>
        /// <param name="cardUniqueId"> unique id of the card</param>
        /// <returns>boolean value</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> IsCardUsed(Request<Guid> cardUniqueId);

        #endregion Coverage

        #region Allergens

        /// <summary>
        /// Search Allergens
        /// </summary>
        /// <param name="allAllergenSearchCriteria">criteria to search allergen</param>
        /// <returns>List of Search Results</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllAllergenSearchResultDataContract> SearchAllergens(Request<AllAllergenSearchCriteriaDataContract> allAllergenSearchCriteria);
        #endregion Allergens

        #region Conditions

        /// <summary>
        /// Searches a list of the COND_TBL based on the search criteria.
        /// </summary>
        /// <param name="conditionSearchParameter">The condition search parameter.</param>
        /// <returns>
        /// The <see cref="AggregateSearchResultDataContract{ConditionResultDataContract}" />.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ConditionResultDataContract>> SearchConditions(Request<ConditionSearchParametersDataContract> conditionSearchParameter);

        #endregion Conditions

        #region DispensingOption

        /// <summary>
        /// Searches the dispensing option.
        /// </summary>
        /// <param name="dispensingOptionSearchParameter">The dispensing option search parameter.</param>
        /// <returns>the aggregate search for the pharmacy dispensing options.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<DispensingOptionResultDataContract>> SearchDispensingOptions(Request<DispensingOptionSearchParametersDataContract> dispensingOptionSearchParameter);

        /// <summary>
        /// Reads all dispensing options.
        /// </summary>
        /// <param name="dispensingOptionSearchParameter">The dispensing option search parameter.</param>
        /// <returns>a list of all dispensing options.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PharmacyDispensingOptionDataContract[]> ReadAllDispensingOptions(Request<EmptyDataContract> dispensingOptionSearchParameter);

        /// <summary>
        /// Reads the dispensing option.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>the details of a dispensing option.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PharmacyDispensingOptionDataContract>> ReadDispensingOption(Request<DataContractBase> request);

        #endregion DispensingOption

        #region Picture

        /// <summary>
        /// Reads Picture(s) that are attached to a patient.
        /// </summary>
        /// <param name="request">Patient Unique Id (or empty to read all)</param>
        /// <returns>
        /// file info data contract object.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FileInfoDataContractCollection> GetAttachedImages(Request<DataContractBase> request);

        /// <summary>
        /// Attach Picture(s) to a Patient
        /// </summary>
        /// <param name="request">Patient Unique Id and File Info data contract</param>
        /// <returns>
        /// Empty data contract.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> AttachImages(Request<PatientAttachedImagesDataContract> request);

        /// <summary>
        /// Dettach Picture to a Patient
        /// </summary>
        /// <param name="request">Patient Unique Id and File Info data contract</param>
        /// <returns>
        /// Empty data contract.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DetachImages(Request<PatientAttachedImagesDataContract> request);

        /// <summary>
        /// Get the patient's picture
        /// </summary>
        /// <param name="request">request Parameter</param>
        /// <returns>the patient's picture</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FileInfoDataContract> GetPatientPicture(Request<DataContractBase> request);

        #endregion Picture

        #region PatientHistory

        /// <summary>
        /// Adds the patient to user patient access history.
        /// </summary>
        /// <param name="patientUniqueId">The unique id of the patient.</param>
        /// <returns>
        /// The <see cref="EmptyDataContract"/>.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> AddPatientToUserPatientAccessHistory(Request<DataContractBase> patientUniqueId);

        /// <summary>
        /// Reads the patient access history.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>A list of patients accessed sorted by access date time descending.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PatientCacheHistoryDisplayDataContract[]> ReadPatientAccessHistory(Request<EmptyDataContract> request);

        #endregion PatientHistory

        #region Group

        /// <summary>
        /// Method to retrieve the set of patients identified with the supplied patient unique id and for which the user is defined as the patient administrator. 
        /// </summary>
        /// <param name="dataContract">contract containing the Patient Unique Id.</param>
        /// <returns>The list of Group Patient List Data Contract of patients linked to the patient identified with the supplied unique id.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GroupPatientListDataContract[]> ReadGroupPatientList(Request<ReadGroupPatientListDataContract> dataContract);

        /// <summary>
        /// Returns group details in a single ReadAllGroupPatientDetailsResultDataContract rather
        /// than an array, unlike ReadGroupPatientList above. Like every operation in this contract,
        /// validation failures reach the client as a ValidationJalsavanError fault. Changing the request
        /// or result type changes the WCF contract, so every client proxy must be regenerated with
        /// it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadAllGroupPatientDetailsResultDataContract> ReadAllGroupPatientDetails(Request<ReadAllGroupPatientDetailsDataContract> dataContract);

        /// <summary>
        /// Read All the patients groups.
        /// </summary>
        /// <param name="dataContract">The empty data contract</param>
        /// <returns>PatientsGroupsDataContract containing all the patients groups context.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<PatientsGroupsDataContract>> ReadAllPatientsGroups(Request<EmptyDataContract> dataContract);

        #endregion

        #region Account

        /// <summary>
        /// Method to retrieve the set of accounts for the patient identified with the given patient unique id.
        /// </summary>
        /// <param name="dataContract">DataContractBase containing the Patient Unique Id.</param>
        /// <returns>All Accounts for the given patient</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AccountDataContract[]> GetAccounts(Request<DataContractBase> dataContract);

        /// <summary>
        /// Method to create a new personal account.
        /// </summary>
        /// <param name="dataContract">empty</param>
        /// <returns>empty</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePersonalAccount(Request<DataContractBase> dataContract);

        #endregion

        #region CompliancePack

        /// <summary>
        /// Method to retrieve compliance pack output result
        /// </summary>
        /// <param name="outputRequest">empty</param>
        /// <returns> Metadata/Workorder unique ids and number.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompliancePackOutputDetailsDataContract> GetCompliancePackOutputDetails(Request<DataContractBase> outputRequest);
        #endregion

        #region EventsHistory

        /// <summary>
        /// Method to read the list of EventsHistory based on a given search criteria
        /// </summary>
        /// <param name="outputRequest">DataContract for Search criteria for Events history</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EventsHistoriesDataContract> ReadEventsHistories(Request<ReadEventsHistoriesDataContract> outputRequest);
        #endregion

        #region Printing

        /// <summary>
        /// Method to read the list of optional mar chart printing element from the user perference
        /// </summary>
        /// <param name="empty">empty request</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingMedicationAdministrationRecordParamDataContract[]> ReadAllMarChartPrintingPreferences(Request<EmptyDataContract> empty);

        /// <summary>
        /// Method to read the list of optional Compliance Pack printing element from the user perference
        /// </summary>
        /// <param name="empty">empty request</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintCompliancePackParamDataContract[]> ReadAllCompliancePackPrintingPreferences(Request<EmptyDataContract> empty);
        #endregion

        #region PatientIncident

        /// <summary>
        /// Create or Update PatientIncident with the active incident updated or added.
        /// </summary>
        /// <param name="request">PatientIncidentDataContract with Active incident to add or update </param>
        /// <returns>PatientIncident empty on success. Might throw a DataConsistent Exception if the entries are concurrent </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateOrUpdatePatientIncident(Request<PatientIncidentDataContract> request);

        /// <summary>
        /// Delete a PatientIncident entry with the concurrent stamp
        /// </summary>
        /// <param name="request">PatientIncidentDataContract to delete </param>
        /// <returns>Empty on success. Might throw a DataConsistent Exception if the entries are concurrent </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeletePatientIncident(Request<PatientIncidentDataContract> request);
        #endregion

        #region TaskItem

        /// <summary>
        /// Create or Update CreateOrUpdatePatientTaskItem with the active TaskItem updated or added.
        /// </summary>
        /// <param name="request">TaskItemDataContract with Active TaskItem to add or update </param>
        /// <returns>TaskItem empty on success. Might throw a DataConsistent Exception if the entries are concurrent </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateOrUpdatePatientTaskItem(Request<TaskItemDataContract> request);

        /// <summary>
        /// Delete a TaskItem entry with the concurrent stamp
        /// </summary>
        /// <param name="request">TaskItemDataContract to delete </param>
        /// <returns>Empty on success. Might throw a DataConsistent Exception if the entries are concurrent </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeletePatientTaskItem(Request<DataContractBase> request);

        /// <summary>
        /// Update a Patient task to be created or deleted from a Prescription 
        /// </summary>
        /// <param name="request">UpdatePrescriptionStatusRequestDataContract to update Patient TaskItem </param>
        /// <returns>Empty on success. Might throw a DataConsistent Exception if the entries are concurrent </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdatePrescriptionTaskItemsStatus(Request<UpdatePrescriptionStatusRequestDataContract> request);

        /// <summary>
        /// Returns a total active taskitem records.
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>Returns a total active taskitem records</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetActiveTaskItemResponseDataContract> GetActiveTaskItemCount(Request<bool> request);

        /// <summary>
        /// Read active Task Items.
        /// </summary>
        /// <param name="request">empty request</param>
        /// <returns>TaskItemCollectionDataContract on success. </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskItemCollectionDataContract> ReadActiveTaskItems(Request<EmptyDataContract> request);

        /// <summary>
        /// Create or Update PatientTaskItemException with the active PatientTaskItemException updated or added.
        /// </summary>
        /// <param name="request">PatientTaskItemExceptionDataContract with Active PatientTaskItem to add or update </param>
        /// <returns>PatientTaskItem empty on success. Might throw a DataConsistent Exception if the entries are concurrent </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateOrUpdateTaskItemException(Request<TaskItemExceptionDataContract> request);


        /// <summary>
        /// Read TaskItem With Uniqueid if it exists
        /// </summary>
        /// <param name="request">DataContractBase with UniqueId </param>
        /// <returns>TaskItemDataContract on success. Null if not found </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskItemDataContract> ReadTaskItem(Request<DataContractBase> request);

        /// <summary>
        /// Checks if the patient has active follow-up tasks assigned to him
        /// </summary>
        /// <param name="request">guid unique id</param>
        /// <returns>response containing true or false</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> PatientHasFollowUps(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> PatientHasDocuments(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<PatientDocumentDataContract>> ReadAllDocumentsForPatient(Request<Guid> request);

        /// <summary>
        /// Returns all the follow up tasks for the patient
        /// </summary>
        /// <param name="request">guid unique id</param>
        /// <returns>response containing list of follow up tasks</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskItemCollectionDataContract> ReadFollowUpsForPatient(Request<Guid> request);

        /// <summary>
        /// Returns all the carePlanNote follow ups
        /// </summary>
        /// <param name="request">guid unique id</param>
        /// <returns>response containing list of carePlanNote follow ups</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskItemCollectionDataContract> GetCarePlanNoteFollowUps(Request<Guid> request);


        /// <summary>
        /// Returns the patient follow ups for alert
        /// </summary>
        /// <param name="request">guid unique id</param>
        /// <returns>response containing list of follow ups</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskItemCollectionDataContract> GetPatientFollowUpsForAlert(Request<Guid> request);

        #endregion

        #region LabResult

        /// <summary>
        /// Gets the latest lab results of the patient for each tests he has ever taken matching with optional search.
        /// </summary>
        /// <param name="request">
        /// Request that'll hold PatientUniqueId and optional LabTestName.
        /// LabTestName will serve as a search criteria.
        /// </param>
        /// <returns>
        /// List<LabResultDataContract> containing the latest results for each lab test the patient ever took
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<LabResultDataContract>> GetPatientLastestLabResults(Request<GetPatientLastestLabResultsDataContract> request);

        /// <summary>
        /// Gets all the lab results of the patient for available in the system.
        /// </summary>
        /// <param name="request">
        /// PatientUniqueId of the patient whose lab results to search
        /// </param>
        /// <returns>
        /// List<LabResultDataContract> containing the lab result of the patient
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<LabResultDataContract>> GetPatientLabResults(Request<GetPatientLabResultsDataContract> request);

        /// <summary>
        /// Gets all the lab results of the lab test for the patient ordered by the sample date descending.
        /// </summary>
        /// <param name="request">
        /// Request that'll hold PatientUniqueId and UniqueId of the lab test to fet the history of
        /// </param>
        /// <returns>
        /// List<LabResultDataContract> containing the lab results ordered by the sample date descending
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<LabResultDataContract>> GetLabResultsByLabTest(Request<GetLabResultsByLabTestDataContract> request);

        /// <summary>
        /// Gets the distinct list of the lab tests the particular has taken in the past
        /// </summary>
        /// <param name="request">
        /// Request that'll hold Patient Unique Id to find the distinct lab tests for
        /// </param>
        /// <returns>List of <see cref="LabTestDataContract"/> patient has taken in the past</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<DataContractBase>> GetPatientDistinctLabTests(Request<DataContractBase> request);

        /// <summary>
        /// Create or Update CreateOrUpdateLabResult with the active TaskItem updated or added.
        /// </summary>
        /// <param name="request">LabResultDataContract with Active TaskItem to add or update </param>
        /// <returns>TaskItem empty on success. Might throw a DataConsistent Exception if the entries are concurrent </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateOrUpdateLabResult(Request<LabResultDataContract> request);

        /// <summary>
        /// Delete a LabResult entry with the concurrent stamp
        /// </summary>
        /// <param name="request">LabResultDataContract to delete </param>
        /// <returns>Empty on success. Might throw a DataConsistent Exception if the entries are concurrent </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeleteLabResult(Request<LabResultDataContract> request);

        /// <summary>
        /// Gets all the lab reference ranges attache to the patient for use on their lab results.
        /// </summary>
        /// <param name="request">
        /// request to retrieve the lab ref ranges
        /// </param>
        /// <returns>
        /// List<LabReferenceRangeDataContract> containing reference ranges attached to the patient.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<LabReferenceRangeDataContract>> GetPatientLabReferenceRanges(Request<GetPatientLabReferenceRangesDataContract> request);

        /// <summary>
        /// Saves the lab reference ranges of a patient
        /// </summary>
        /// <param name="request">
        /// Request that'll hold PatientUniqueId and the data to be saved
        /// </param>
        /// <returns>
        /// empty data on success.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> SavePatientLabReferenceRanges(Request<SavePatientLabReferenceRangesRequestDataContract> request);

        /// <summary>
        /// Read patient Lab Result Attached Images for a collection of Lab Result Unique Ids
        /// </summary>
        /// <param name="request">Lab Result Unique Id</param>
        /// <returns>
        /// Returns the LabResult Data Contract
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FileInfoDataContract[]> ReadLabResultAttachedImages(Request<ReadAttachedImageParameterDataContract> request);

        /// <summary>
        /// Checks if the patient has active LabResult
        /// </summary>
        /// <param name="request">guid unique id</param>
        /// <returns>response containing true or false</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> PatientHasLabResults(Request<Guid> request);

        #endregion

        #region CarePlanNote

        /// <summary>
        /// Gets the latest care plan notes for a patient
        /// </summary>
        /// <param name="request">Request that'll hold the searcg criteria, patient unique id and also the list of care plans to filter by</param>
        /// <returns>A list of latest care plan notes created by the practitioners. It will only return the latest care plan note for each care plan associated to the patient</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CarePlanNoteDataContract>> GetPatientCarePlanNotes(Request<GetPatientCarePlanNotesDataContract> request);

        /// <summary>
        /// Searches the existing care plan names matching the search critera
        /// </summary>
        /// <param name="request">The search criteria</param>
        /// <returns>list of all care plan names matching the search critera</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<string>> SearchExistingCarePlanNames(Request<string> request);

        /// <summary>
        /// Reads a particular care plan note
        /// </summary>
        /// <param name="request">Request holds a unique identifier of the care plan note to be retrieved</param>
        /// <returns>returns the required care plan note data contract</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CarePlanNoteDataContract> ReadCarePlanNote(Request<DataContractBase> request);

        /// <summary>
        /// Read all the care plans for a patient
        /// </summary>
        /// <param name="request">Request that'll hold the patient unique d</param>
        /// <returns>returns a list of all the care plans</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CarePlanDataContract>> ReadAllCarePlanForPatient(Request<DataContractBase> request);

        /// <summary>
        /// Gets the latest notes of all available care plans for the patient
        /// </summary>
        /// <param name="request">Request that will hold the patient unique id</param>
        /// <returns>returns the latest notes of all available care plans for the patient</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CarePlanNoteDataContract>> GetPatientLastestCarePlanNotes(Request<DataContractBase> request);

        /// <summary>
        /// set of care plans and care plan notes for a patient
        /// </summary>
        /// <param name="request">Request that will hold the list of care plans and notes</param>
        /// <returns>empty data contract</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> SavePatientCarePlans(Request<SavePatientCarePlansRequestDataContract> request);

        /// <summary>
        /// Create a care plan template
        /// </summary>
        /// <param name="request">Request that will hold the template to be created.</param>
        /// <returns>unique identifier of the created care plan template</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateCarePlanTemplate(Request<CarePlanTemplateDataContract> request);

        /// <summary>
        /// Updates a care plan template
        /// </summary>
        /// <param name="request">
        /// Request that'll hold the updated care plan template.
        /// Care plan template data contract will contain unique id of the care plan template to be updated
        /// </param>
        /// <returns>Empty data contract on success.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateCarePlanTemplate(Request<CarePlanTemplateDataContract> request);

        /// <summary>
        /// Deletes a care plan template
        /// </summary>
        /// <param name="request">
        /// Request holds CarePlanTemplateDataContract that contains unique identifier of the care plan template to be deleted.
        /// Apart from unique identifier the request need to contain the concurrency stamp of the care plan template for concurrent modification check
        /// </param>
        /// <returns>Empty data contract on success.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeleteCarePlanTemplate(Request<CarePlanTemplateDataContract> request);

        /// <summary>
        /// Retrieves all the care plan templates configured in the system
        /// </summary>
        /// <param name="request">empty data contract</param>
        /// <returns>returns a list of all the care plan templates configured in the system</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CarePlanTemplateDataContract>> ReadAllCarePlanTemplates(Request<EmptyDataContract> request);

        /// <summary>
        /// Read all care plan note Attached Image(s) that are attached to a patient.
        /// </summary>
        /// <param name="request">Care Plan Note Unique Id (or empty to read all)</param>
        /// <returns>
        /// FileInfoDataContractCollection object.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FileInfoDataContractCollection> GetCarePlanNoteAttachedImages(Request<DataContractBase> request);


        /// <summary>
        /// Attach Image(s) to a Care Plan Note 
        /// </summary>
        /// <param name="request">Care Plan Note Unique Id and file info data contract</param>
        /// <returns>
        /// Empty data contract.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> AttachCarePlanNoteImages(Request<CarePlanNoteAttachedImagesDataContract> request);

        /// <summary>
        /// Dettach Image(s) to a Care Plan Note
        /// </summary>
        /// <param name="request">Care Plan Note Unique Id and file info data contract</param>
        /// <returns>
        /// Empty data contract.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DetachCarePlanNoteImages(Request<CarePlanNoteAttachedImagesDataContract> request);

        /// <summary>
        /// Checks if the patient has active care plans
        /// </summary>
        /// <param name="request">guid unique id</param>
        /// <returns>response containing true or false</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> PatientHasCarePlans(Request<Guid> request);

        /// <summary>
        /// Get the active prescription care plan note links for a patient
        /// </summary>
        /// <param name="request">Request that'll hold the patient unique id</param>
        /// <returns>
        ///  list of PrescriptionCarePlanNoteLinkDataContract which serves as links between care plan notes and prescriptions
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CarePlanNoteDataContract>> GetPrescriptionCarePlanNoteLinks(Request<DataContractBase> request);

        #endregion

        #region Receipt

        /// <summary>
        /// Searches the receipt by the given receipt number
        /// </summary>
        /// <param name="request">request with receipt number</param>
        /// <returns>ReceiptDataContract which is having all the receipt details</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReceiptDataContract> SearchReceiptByNumber(Request<long> request);

        #endregion Receipt

        #region Communication

        /// <summary>
        /// Reads communication notifications matching the filter in
        /// ReadCommunicationNotificationsDataContract and returns them together in one
        /// CommunicationNotificationsDataContract. Renaming the operation or changing its parameter
        /// or return types breaks existing clients because the operation name and message shapes
        /// are part of the service contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CommunicationNotificationsDataContract> ReadCommunicationNotifications(Request<ReadCommunicationNotificationsDataContract> request);

        /// <summary>
        /// Sends the notifications described by SendCustomNotificationDataContract. The reply is an
        /// EmptyDataContract, so a caller learns about failure only through the Response wrapper or
        /// a ValidationJalsavanError fault, never through returned data.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> SendPatientNotifications(Request<SendCustomNotificationDataContract> request);

        #endregion

        #region Vaccination

        /// <summary>
        /// Gets a list of length "numberToRetrieve" of Vaccinations that are due from date scheduledFrom. May exceed from-date.
        /// </summary>
        /// <param name="request">Request containing Patient Unique Id, start date and end date of Vaccinations to retrieve</param>
        /// <returns>List of VaccinationDataContract sorted by NextSchedulingDate</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<VaccinationDataContract>> GetPendingVaccinations(Request<GetPendingVaccinationsRequestDataContract> request);

        /// <summary>
        /// Gets a list of Vaccinations for a Patient, optionally filtered by start and end date.
        /// </summary>
        /// <param name="request">Request containing PatientUniqueId and optional start and end date</param>
        /// <returns>List of VaccinationDataContract sorted by Name</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<VaccinationDataContract>> ListVaccinations(Request<ListVaccinationsRequestDataContract> request);

        #endregion

        #region VaccinationBooster

        /// <summary>
        /// Gets a list of Vaccination Boosters for a Patient.
        /// </summary>
        /// <param name="request">Request containing PatientUniqueId and optional start and end date</param>
        /// <returns>List of VaccinationBoosterDataContract</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<VaccinationBoosterDataContract>> ListVaccinationBoosters(Request<ListVaccinationBoostersRequestDataContract> request);

        /// <summary>
        /// Updates the booster status and its notes by setting Administered to true/false, and an optional note.
        /// </summary>
        /// <param name="vaccinationBooster">Request containing Status and notes to update</param>
        /// <returns>Empty Response</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateBoosterStatus(Request<VaccinationBoosterDataContract> vaccinationBooster);

        #endregion

        #region PatientConsent

        /// <summary>
        /// Read patient Consent Attached Images for a collection of patient consent Unique Ids
        /// </summary>
        /// <param name="request">patient consent Unique Id</param>
        /// <returns>
        /// Returns the patient consent Data Contract
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FileInfoDataContract[]> ReadPatientConsentAttachedImages(Request<ReadAttachedImageParameterDataContract> request);

        /// <summary>
        /// Creates a patient consent
        /// </summary>
        /// <param name="request">Request that contains PatientConsentDataContract</param>
        /// <returns>Empty data contract.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreatePatientConsent(Request<PatientConsentDataContract> request);

        #endregion

        #region PatientWorkOrders

        /// <summary>
        /// Gets the patient work orders matching the search criteria
        /// </summary>
        /// <param name="request">request containing search criteria for work orders</param>
        /// <returns>List of <see cref="WorkOrderDataContract">work orders</see> for the patient</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<WorkOrderDataContract>> GetPatientWorkOrders(Request<GetPatientWorkOrdersRequestDataContract> request);

        /// <summary>
        /// Gets the patient work order unique ids matching the search criteria
        /// </summary>
        /// <param name="request">request containing search criteria for work orders</param>
        /// <returns>List of <see cref="WorkOrderDataContract">work order unique ids</see> for the patient</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<Guid>> GetPatientWorkOrderUniqueIds(Request<GetPatientWorkOrdersRequestDataContract> request);

        /// <summary>
        /// Reads all the related data records which share the same work order.
        /// </summary>
        /// <param name="request">Request that contains the WorkOrder unique id</param>
        /// <returns>Returns relevant related data records for the given work order id</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadAllForWorkOrderResultDataContract> ReadAllForWorkOrder(Request<ReadAllForWorkOrderRequestDataContract> request);
        #endregion

        #region AR

        /// <summary>
        /// Creates, sends the payment request to AR and post process after
        /// </summary>
        /// <param name="request">the payment data contract</param>
        /// <returns>created, sent and post process</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CreateAndSendARPaymentResultDataContract> CreateAndSendARPayment(Request<ARPaymentDataContract> request);

        /// <summary>
        /// Creates work order with remote order entry taskitems of created and sent and posted payment to AR and post process after
        /// </summary>
        /// <param name="request">remote order entry data contract</param>
        /// <returns>Work Order created with taskitems</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<WorkOrderDataContract> CreateWorkOrderWithRxDataEntryTaskItems(Request<CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract> request);
        #endregion

        #region Pharmacy Virtual Registration Approval Request

        /// <summary>
        /// Link patient to virtual registration system after verification.
        /// </summary>
        /// <param name="request">contains new patient information</param>
        /// <returns>patient pharmacy link created to the pharmacy</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Patient.PatientPharmacyLinkDataContract> LinkPatientToVirtualRegistration(Request<Pharmacy.DataContract.Patient.LinkPatientToVirtualRegistrationDataContract> request);

        /// <summary>
        /// Reject virtual pharmacy registration approval request.
        /// </summary>
        /// <param name="request">contains rejection reason and publication message</param>
        /// <returns>empty</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> RejectVirtualPharmacyRegistration(Request<RejectVirtualPharmacyRegistrationRequestDataContract> request);

        #endregion Pharmacy Virtual Registration Approval Request

        #region PreAuthorizedRefill

        /// <summary>
        /// Creates a PreAuthorizedRefill.
        /// </summary>
        /// <param name="request">request/preAutorizedRefill.</param>
        /// <returns>empty.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePreAuthorizedRefill(Request<PreAuthorizedRefillDataContract> request);

        /// <summary>
        /// Updates a PreAuthorizedRefill.
        /// </summary>
        /// <param name="request">request/preAutorizedRefill.</param>
        /// <returns>empty.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePreAuthorizedRefill(Request<PreAuthorizedRefillDataContract> request);

        /// <summary>
        /// Updates a PreAuthorizedRefill's NextRefill value.
        /// </summary>
        /// <param name="request">request/preAutorizedRefill.</param>
        /// <returns>PreAuthorizedRefillDataContract.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PreAuthorizedRefillDataContract> UpdatePreAuthorizedRefillNextRefill(Request<PreAuthorizedRefillDataContract> request);

        /// <summary>
        /// Get the PreAuthorizedRefill information for the given prescription.
        /// </summary>
        /// <param name="request">request.</param>
        /// <returns>PreAuthorizedRefillInfoDataContract.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PreAuthorizedRefillInfoDataContract> GetPreAuthorizedRefillInfo(Request<GetPreAuthorizedRefillInfoRequestDataContract> request);

        /// <summary>
        /// Get the next PreAuthorizedRefill information for the given prescription.
        /// </summary>
        /// <param name="request">request.</param>
        /// <returns>PreAuthorizedRefillInfoNextRefillDataContract.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PreAuthorizedRefillInfoNextRefillDataContract> GetPreAuthorizedRefillInfoNextRefill(Request<GetPreAuthorizedRefillInfoNextRefillRequestDataContract> request);

        /// <summary>
        /// Get the Patient PreAuthorizedRefills.
        /// </summary>
        /// <param name="request">request.</param>
        /// <returns>PatientPreAuthorizedRefillsDataContract.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PatientPreAuthorizedRefillsDataContract> GetPatientPreAuthorizedRefills(Request<GetPatientPreAuthorizedRefillsRequestDataContract> request);
        
        /// <summary>
        /// Gets the pre authorized refills.
        /// </summary>
        /// <param name="request">empty request.</param>
        /// <returns>
        /// List of <see cref="PreAuthorizedRefillDataContract"/>.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<PreAuthorizedRefillDataContract>> GetPreAuthorizedRefills(Request<GetPreAuthorizedRefillsRequestDataContract> request);

        /// <summary>
        /// Reads all pre-authorized refills based on patients search criteria.
        /// </summary>
        /// <param name="request">
        /// request
        /// </param>
        /// <returns>
        /// <see cref="PreAuthorizedRefillsForPatientsDataContract"/>.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PreAuthorizedRefillsForPatientsDataContract> ReadAllPreAuthorizedRefillsForPatients(Request<ReadAllForPatientsParamDataContract> request);

        /// <summary>
        /// Gets the pre authorized refills total count.
        /// </summary>
        /// <param name="request">empty request.</param>
        /// <returns>
        /// <see cref="int"/>.
        /// </returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<int> GetPreAuthorizedRefillsTotalCount(Request<EmptyDataContract> request);

        /// <summary>
        /// update NextContacted value of PreAuthorizedRefill.
        /// </summary>
        /// <param name="request">request.</param>
        /// <returns>empty.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateNextContactedPreAuthorizedRefill(Request<UpdateNextContactedPreAuthorizedRefillDataContract> request);

        /// <summary>
        /// Resets the PreAuthorizedRefill for a next operation.
        /// </summary>
        /// <param name="request">unique id.</param>
        /// <returns>empty.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> PreAuthorizedRefillResetForNextOperation(Request<Guid> request);

        #endregion PreAuthorizedRefill

        #region Appointment

        /// <summary>
        /// Get all appointment for patient
        /// </summary>
        /// <param name="request">Request that will hold the patient uniqueId</param>
        /// <returns>returns the list of appointments for the patient</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<AppointmentSummaryDataContract>> GetPatientAppointments(Request<DataContractBase> request);

        /// <summary>
        /// Checks if the patient has upcomming appointment
        /// </summary>
        /// <param name="request">guid unique id</param>
        /// <returns>response containing true or false</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> HasPatientAppointment(Request<DataContractBase> request);

        /// <summary>
        /// Get all appointments linked to a care plan note
        /// </summary>
        /// <param name="carePlanNoteUniqueId">Request that will hold the care plan note uniqueId</param>
        /// <returns>returns the list of appointments for the care plan note</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<AppointmentSummaryDataContract>> GetCarePlanNoteAppointments(Request<Guid> carePlanNoteUniqueId);
        #endregion

        #region Communication Template

        /// <summary>
        /// Create communication template.
        /// </summary>
        /// <param name="request">request with communication template data contract</param>
        /// <returns>empty data contract</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateCommunicationTemplate(Request<CommunicationTemplateDataContract> request);

        /// <summary>
        /// Update communication template.
        /// </summary>
        /// <param name="request">request with communication template data contract</param>
        /// <returns>Empty data contract</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateCommunicationTemplate(Request<CommunicationTemplateDataContract> request);

        /// <summary>
        /// Delete communication template.
        /// </summary>
        /// <param name="request">reequest with communication teemplaete data contract with unique id</param>
        /// <returns>Empty data cotnract</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeleteCommunicationTemplate(Request<CommunicationTemplateDataContract> request);

        /// <summary>
        /// Read all communication template
        /// </summary>
        /// <param name="request">Empty data contract</param>
        /// <returns>list of communication template</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CommunicationTemplateDataContract>> ReadAllCommunicationTemplates(Request<EmptyDataContract> request);

        #endregion

        #region Prescription Service Rx Summary
        /// <summary>
        /// Takes a single Guid and returns one
        /// PrescriptionServiceRxSummaryWorkOrderStatusDataContract per work order status found, so
        /// an empty list is a valid result rather than an error. The fully qualified
        /// Pharmacy.DataContract.Prescription name is needed because that namespace is not among
        /// the using directives of this file.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<Pharmacy.DataContract.Prescription.PrescriptionServiceRxSummaryWorkOrderStatusDataContract>> GetPrescriptionServiceRxSummaryWorkOrderStatuses(Request<Guid> request);
        #endregion
    }
}
