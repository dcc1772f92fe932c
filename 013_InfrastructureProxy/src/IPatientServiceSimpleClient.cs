using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.Receipt;
using Infrastructure.DataContract.Address;
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using System.ComponentModel;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface IPatientServiceSimpleClient
    {
        /// <summary>
        /// Adds the full profile.
        /// </summary>
        /// <param name="request">The patient with all the info.</param>
        /// <returns>Newly created patient</returns>
        PatientDataContract AddFullProfile(PatientDataContract request);

        /// <summary>
        /// Add the full profiles
        /// </summary>
        /// <param name="request">The Patient for conversion</param>
        /// <returns>Patient data</returns>
        List<PatientDataContract> AddFullProfiles(List<PatientForConversionDataContract> request);

        /// <summary>
        /// A methode to persist that a client had access to patient information.
        /// </summary>
        /// <param name="uniqueId">The unique identifier.</param>
        void AddPatientToUserPatientAccessHistory(Guid uniqueId);

        /// <summary>
        /// Attaches images to a care plan note
        /// </summary>
        /// <param name="request">Datacontract defining the images to attach</param>
        void AttachCarePlanNoteImages(CarePlanNoteAttachedImagesDataContract request);

        /// <summary>
        /// Attaches images to a patient
        /// </summary>
        /// <param name="request">Datacontract defining the images to attach</param>
        void AttachImages(PatientAttachedImagesDataContract request);

        /// <summary>
        /// Creates and sends a patient A/R payment
        /// </summary>
        /// <param name="request">A/R payment data contract</param>
        /// <returns>Work order, payment, and preauthorized refills</returns>
        CreateAndSendARPaymentResultDataContract CreateAndSendARPayment(ARPaymentDataContract request);

        /// <summary>
        /// Creates a care plan template
        /// </summary>
        /// <param name="request">Datacontract defining care plan template parameters</param>
        /// <returns>uniqueId of the new care plan template</returns>
        Guid CreateCarePlanTemplate(CarePlanTemplateDataContract request);

        /// <summary>
        /// Creates a communication template
        /// </summary>
        /// <param name="request">Datacontract defining communication template parameters</param>
        /// <returns>uniqueId of the new communication template</returns>
        Guid CreateCommunicationTemplate(CommunicationTemplateDataContract request);

        /// <summary>
        /// Creates a lab result
        /// </summary>
        /// <param name="request">Datacontract defining lab result parameters</param>
        /// <returns>uniqueId of the new lab result</returns>
        Guid CreateOrUpdateLabResult(LabResultDataContract request);

        /// <summary>
        /// Creates a patient incident
        /// </summary>
        /// <param name="request">Datacontract defining patient incident parameters</param>
        /// <returns>uniqueId of the new patient incident</returns>
        Guid CreateOrUpdatePatientIncident(PatientIncidentDataContract request);

        /// <summary>
        /// Creates a patient TaskItem
        /// </summary>
        /// <param name="request">Datacontract defining patient TaskItem parameters</param>
        /// <returns>uniqueId of the new patient TaskItem</returns>
        Guid CreateOrUpdatePatientTaskItem(TaskItemDataContract request);

        /// <summary>
        /// Creates a task item exception
        /// </summary>
        /// <param name="request">Datacontract defining a TaskItemException parameters</param>
        /// <returns>unique Id of the task item exception</returns>
        Guid CreateOrUpdateTaskItemException(TaskItemExceptionDataContract request);

        /// <summary>
        /// Creates a patient consent
        /// </summary>
        /// <param name="request">Datacontract defining patient consent parameters</param>
        /// <returns>uniqueId of the new patient consent</returns>
        Guid CreatePatientConsent(PatientConsentDataContract request);

        /// <summary>
        /// Creates a personal account balance
        /// </summary>
        /// <param name="uniqueId">Patient unique numeric identifier</param>
        /// <returns>Personal account unique numeric identifier</returns>
        Guid CreatePersonalAccount(Guid uniqueId);

        /// <summary>
        /// Creates a pre authorized refill
        /// </summary>
        /// <param name="request">Datacontract defining a pre authorized refill</param>
        /// <returns>unique Id of the pre authorized refill</returns>
        Guid CreatePreAuthorizedRefill(PreAuthorizedRefillDataContract request);

        /// <summary>
        /// Creates a work order with rx data entry task items and rx task items in case of update.
        /// </summary>
        /// <param name="request">Datacontract defining update workorder parameters</param>
        /// <returns>Work order</returns>
        WorkOrderDataContract CreateWorkOrderWithRxDataEntryTaskItems(CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract request);

        /// <summary>
        /// Deletes a Care Plan Template
        /// </summary>
        /// <param name="request">Datacontract defining care plan template parameters</param>
        void DeleteCarePlanTemplate(CarePlanTemplateDataContract request);

        /// <summary>
        /// Deletes a Communication Template
        /// </summary>
        /// <param name="request">Datacontract defining communication template parameters</param>
        void DeleteCommunicationTemplate(CommunicationTemplateDataContract request);

        /// <summary>
        /// deletes a lab result
        /// </summary>
        /// <param name="request">Datacontract defining lab result parameters</param>
        void DeleteLabResult(LabResultDataContract request);

        /// <summary>
        /// deletes a patient incident
        /// </summary>
        /// <param name="request">Datacontract defining patient incident parameters</param>
        void DeletePatientIncident(PatientIncidentDataContract request);

        /// <summary>
        /// Deletes a patient TaskItem
        /// </summary>
        /// <param name="uniqueId">Patient TaskItem unique numeric identifier</param>
        void DeletePatientTaskItem(Guid uniqueId);

        /// <summary>
        /// Detaches images from care plan note
        /// </summary>
        /// <param name="request">Datacontract defining the parameters to be deleted</param>
        void DetachCarePlanNoteImages(CarePlanNoteAttachedImagesDataContract request);

        /// <summary>
        /// Detaches the images.
        /// </summary>
        /// <param name="request">The request.</param>
        void DetachImages(PatientAttachedImagesDataContract request);

        /// <summary>
        /// Read the patient's account
        /// </summary>
        /// <param name="uniqueId">Patient unique numeric identifier</param>
        /// <returns>Account datacontract containing the balances</returns>  
        AccountDataContract[] GetAccounts(Guid uniqueId);

        /// <summary>
        /// A method to return the current total count of active task items and follow-ups
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Total count of active task items</returns>
        GetActiveTaskItemResponseDataContract GetActiveTaskItemCount(bool request);

        /// <summary>
        /// Method to retrieve all attachments for a specific patient
        /// </summary>
        /// <param name="uniqueId">Patient unique numeric identifier</param>
        /// <returns>Patient's attached images list</returns>
        FileInfoDataContractCollection GetAttachedImages(Guid uniqueId);

        /// <summary>
        /// Get all the Care Plan Note Appointments
        /// </summary>
        /// <param name="request">The care plan note unique identifier.</param>
        /// <returns>Collection of Appointments</returns>
        IEnumerable<AppointmentSummaryDataContract> GetCarePlanNoteAppointments(Guid request);

        /// <summary>
        /// Method to retrieve all attachments for a specific care plan note
        /// </summary>
        /// <param name="uniqueId">Care Plan Note unique numeric identifier</param>
        /// <returns>Care plan note's attached images list</returns>
        FileInfoDataContractCollection GetCarePlanNoteAttachedImages(Guid uniqueId);

        /// <summary>
        /// Gets the follow ups for care plan note.
        /// </summary>
        /// <param name="request">The care plan note unique id</param>
        /// <returns></returns>
        TaskItemCollectionDataContract GetCarePlanNoteFollowUps(Guid request);

        /// <summary>
        /// Method to retrieve all compliance pack output details for the compliance pack output output preview
        /// </summary>
        /// <param name="uniqueId">Compliance pack's unique numeric identifier p</param>
        /// <returns>Compliance pack's output details</returns>
        CompliancePackOutputDetailsDataContract GetCompliancePackOutputDetails(Guid uniqueId);

        /// <summary>
        /// Gets the full profile.
        /// </summary>
        /// <param name="request">Datacontract defining the parameters</param>
        /// <returns>Patient with all the info</returns>
        PatientDataContract GetFullProfile(PatientGetFullProfileRequest request);

        /// <summary>
        /// Gets the lab results.
        /// </summary>
        /// <param name="request">The lab test unique id.</param>
        /// <returns>Lab Results</returns>
        IEnumerable<LabResultDataContract> GetLabResultsByLabTest(GetLabResultsByLabTestDataContract request);

        /// <summary>
        /// Get all the Patient Appointments
        /// </summary>
        /// <param name="uniqueId">The patient unique identifier.</param>
        /// <returns>Collection of Appointments</returns>
        IEnumerable<AppointmentSummaryDataContract> GetPatientAppointments(Guid uniqueId);

        /// <summary>
        /// Gets the patient care plan notes.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Care plan notes</returns>
        IEnumerable<CarePlanNoteDataContract> GetPatientCarePlanNotes(GetPatientCarePlanNotesDataContract request);

        /// <summary>
        /// Gets the patient's distinct lab tests.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        /// <returns>Returns collection of List LabResultAggregateDataContract</returns>
        IEnumerable<DataContractBase> GetPatientDistinctLabTests(Guid uniqueId);

        /// <summary>
        /// Gets the patient follow ups for alert.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        TaskItemCollectionDataContract GetPatientFollowUpsForAlert(Guid request);

        /// <summary>
        /// Gets the patient reference ranges.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>LabReferenceRangeDataContract</returns>
        IEnumerable<LabReferenceRangeDataContract> GetPatientLabReferenceRanges(GetPatientLabReferenceRangesDataContract request);

        /// <summary>
        /// Gets the patient lab results.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Lab results</returns>
        IEnumerable<LabResultDataContract> GetPatientLabResults(GetPatientLabResultsDataContract request);

        /// <summary>
        /// Gets the patient latest care plan notes.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        /// <returns></returns>
        IEnumerable<CarePlanNoteDataContract> GetPatientLastestCarePlanNotes(Guid uniqueId);

        /// <summary>
        /// Gets the patient lastest lab results.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>List of lab results</returns>
        IEnumerable<LabResultDataContract> GetPatientLastestLabResults(GetPatientLastestLabResultsDataContract request);

        /// <summary>
        /// Gets the patient picture.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        /// <returns>File info</returns>
        FileInfoDataContract GetPatientPicture(Guid uniqueId);

        /// <summary>
        /// Gets all the pre authorized refills of a patient.
        /// </summary>
        /// <param name="request">Data contract</param>
        /// <returns>Pre-authorized refills.</returns>
        PatientPreAuthorizedRefillsDataContract GetPatientPreAuthorizedRefills(GetPatientPreAuthorizedRefillsRequestDataContract request);

        /// <summary>
        /// Gets patient work order unique ids.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>list of work orders</returns>
        List<Guid> GetPatientWorkOrderUniqueIds(GetPatientWorkOrdersRequestDataContract request);

        /// <summary>
        /// Gets patient work orders.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>list of work orders</returns>
        List<WorkOrderDataContract> GetPatientWorkOrders(GetPatientWorkOrdersRequestDataContract request);

        /// <summary>
        /// Gets the pending vaccinations.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>List of vaccinations</returns>
        IEnumerable<VaccinationDataContract> GetPendingVaccinations(GetPendingVaccinationsRequestDataContract request);

        /// <summary>
        /// Gets the pre authorized refill info.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Pre authorized refill info.</returns>
        PreAuthorizedRefillInfoDataContract GetPreAuthorizedRefillInfo(GetPreAuthorizedRefillInfoRequestDataContract request);

        /// <summary>
        /// Gets the pre authorized refill info for the next pre-authorized refill.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Pre-authorized refill info.</returns>
        PreAuthorizedRefillInfoNextRefillDataContract GetPreAuthorizedRefillInfoNextRefill(GetPreAuthorizedRefillInfoNextRefillRequestDataContract request);

        /// <summary>
        /// Gets the pre authorized refills.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Pre authorized refills.</returns>
        List<PreAuthorizedRefillDataContract> GetPreAuthorizedRefills(GetPreAuthorizedRefillsRequestDataContract request);

        /// <summary>
        /// Gets the pre authorized refills total count.
        /// </summary>
        /// <returns>Pre authorized refills total count.</returns>
        int GetPreAuthorizedRefillsTotalCount();

        /// <summary>
        /// Gets the care plan notes where the prescription is linked.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        /// <returns></returns>
        IEnumerable<CarePlanNoteDataContract> GetPrescriptionCarePlanNoteLinks(Guid uniqueId);

        /// <summary>
        /// Method to retrieve a prescription
        /// </summary>
        /// <param name="request">Prescription file number, queue number, and workStation</param>
        /// <returns>Error status or prescription number, dispense item uniqueId, and refill number</returns>
        List<PrescriptionServiceRxSummaryWorkOrderStatusDataContract> GetPrescriptionServiceRxSummaryWorkOrderStatuses(Guid request);

        /// <summary>
        /// Reads the patients via unique ids.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>patient list</returns>
        PatientDataContractCollection GetProfileByUniqueIds(GetPatientProfilesDataContract request);

        /// <summary>
        /// Gets the cumulative contribution claim results.
        /// </summary>
        /// <param name="request">Request</param>
        /// <returns>The cumulative contribution claim results.</returns>
        List<PrescriptionServiceClaimResultDataContract> GetRamqCumulativeContribution(Guid request);

        /// <summary>
        /// Method to read patient summary
        /// </summary>
        /// <param name="uniqueId">patient uniqueid</param>
        /// <returns>patient</returns>
        PatientSummaryDataContract GetSummaryProfile(Guid uniqueId);

        /// <summary>
        /// A method to check if a patient has any appointments
        /// </summary>
        /// <param name="uniqueId">The patient unique identifier.</param>
        /// <returns>True if the patient has appointment otherwise false</returns>
        bool HasPatientAppointment(Guid uniqueId);

        /// <summary>
        /// checks if patient has scheduled transaction.
        /// </summary>
        /// <param name="request">The work order unique ids</param>
        /// <returns></returns>
        bool HasScheduledTransaction(List<Guid> request);

        /// <summary>
        /// Determines whether [is card used] [the specified request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        ///   <c>true</c> if [is card used] [the specified request]; otherwise, <c>false</c>.
        /// </returns>
        bool IsCardUsed(Guid request);

        /// <summary>
        /// A method to check whether if the patient exists
        /// </summary>
        /// <param name="request">The patient unique Id</param>
        /// <returns>True OR False</returns>
        bool IsPatientExists(Guid request);

        /// <summary>
        /// Links the patient to virtual registration.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Link to virtual registration</returns> 
        PatientPharmacyLinkDataContract LinkPatientToVirtualRegistration(LinkPatientToVirtualRegistrationDataContract request);

        /// <summary>
        /// Lists the patients by contact information.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>List of patients and whether there are patients for re-link</returns> 
        ListPatientsByContactInfoResponseDataContract ListPatientsByContactInfo(ListPatientsByContactInfoRequestDataContract request);

        /// <summary>
        /// Gets all the vaccination booster options
        /// </summary> 
        /// <param name="request">The request.</param>
        /// <returns>A list of vaccination booster option</returns>
        IEnumerable<VaccinationBoosterDataContract> ListVaccinationBoosters(ListVaccinationBoostersRequestDataContract request);

        /// <summary>
        /// gets the Vaccinations
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        IEnumerable<VaccinationDataContract> ListVaccinations(ListVaccinationsRequestDataContract request);

        /// <summary>
        /// Determines whether [has care plans].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        bool PatientHasCarePlans(Guid request);

        /// <summary>
        /// Patients the has documents.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        bool PatientHasDocuments(Guid request);

        /// <summary>
        /// Returns whether the patient identified by the given unique id has any follow-ups, as a
        /// yes/no check without loading them. The argument is the patient's unique id, named
        /// request like its sibling checks PatientHasCarePlans, PatientHasDocuments and
        /// PatientHasLabResults. ReadFollowUpsForPatient returns the follow-ups themselves, and
        /// GetPatientFollowUpsForAlert returns the ones used for alerts.
        /// </summary>
        bool PatientHasFollowUps(Guid request);

        /// <summary>
        /// Patient has lab results.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        bool PatientHasLabResults(Guid request);

        /// <summary>
        /// Resets the pre authorized refill for the next operation.
        /// </summary>
        /// <param name="request">The request.</param>
        void PreAuthorizedRefillResetForNextOperation(Guid request);

        /// <summary>
        /// Precalculates the merge of patients.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Pre-merge information</returns>
        PatientPreMergeDataContract PrecalculateMerge(PatientPreMergeParamDataContract request);

        /// <summary>
        /// Reads the active task items.
        /// </summary>
        /// <returns>Active task items</returns>
        TaskItemCollectionDataContract ReadActiveTaskItems();

        /// <summary>
        /// Reads all care plans for a patient.
        /// </summary>
        /// <param name="uniqueId">The patient unique id.</param>
        /// <returns>Care plans</returns>
        IEnumerable<CarePlanDataContract> ReadAllCarePlanForPatient(Guid uniqueId);

        /// <summary>
        /// Reads all care plan templates.
        /// </summary>
        /// <returns>Care plan templates</returns>
        IEnumerable<CarePlanTemplateDataContract> ReadAllCarePlanTemplates();

        /// <summary>
        /// Reads all communication templates.
        /// </summary>
        /// <returns>Communication templates</returns>
        IEnumerable<CommunicationTemplateDataContract> ReadAllCommunicationTemplates();

        /// <summary>
        /// Reads all compliance pack printing preferences.
        /// </summary>
        /// <returns>Compliance pack printing preferences</returns>
        PrintCompliancePackParamDataContract[] ReadAllCompliancePackPrintingPreferences();

        /// <summary>
        /// Reads all contact info for a patient.
        /// </summary>
        /// <param name="request">The patient unique id.</param>
        /// <returns>Contact info</returns>
        BindingList<ContactInfoDataContract> ReadAllContactInfoForPatient(Guid request);

        /// <summary>
        /// Reads all coverage of a patient.
        /// </summary>
        /// <param name="uniqueId">The patient unique id.</param>
        /// <returns>Patient cards</returns>
        PatientCardDataContract[] ReadAllCoverage(Guid uniqueId);

        /// <summary>
        /// Reads all dispensing options.
        /// </summary>
        /// <returns>Dispensing options</returns>
        PharmacyDispensingOptionDataContract[] ReadAllDispensingOptions();

        /// <summary>
        /// Reads all documents for a patient.
        /// </summary>
        /// <param name="request">The patient unique id.</param>
        /// <returns>Patient documents</returns>
        List<PatientDocumentDataContract> ReadAllDocumentsForPatient(Guid request);

        /// <summary>
        /// Method to retrieve all transaction related to a specific work order
        /// </summary>
        /// <param name="request">Datacontract defining the parameters</param>
        /// <returns>List of transactions</returns>
        ReadAllForWorkOrderResultDataContract ReadAllForWorkOrder(ReadAllForWorkOrderRequestDataContract request);

        /// <summary>
        /// Reads all group patient details.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Group patient details</returns>
        ReadAllGroupPatientDetailsResultDataContract ReadAllGroupPatientDetails(ReadAllGroupPatientDetailsDataContract request);

        /// <summary>
        /// Reads all MAR chart printing preferences.
        /// </summary>
        /// <returns>MAR chart printing preferences</returns>
        PrintingMedicationAdministrationRecordParamDataContract[] ReadAllMarChartPrintingPreferences();

        /// <summary>
        /// Reads all patients groups.
        /// </summary>
        /// <returns></returns>
        List<PatientsGroupsDataContract> ReadAllPatientsGroups();

        /// <summary>
        /// Reads all the pre authorized refills for patients.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Pre authorized refills for patients.</returns>
        PreAuthorizedRefillsForPatientsDataContract ReadAllPreAuthorizedRefillsForPatients(ReadAllForPatientsParamDataContract request);

        /// <summary>
        /// Method to read a care plan note
        /// </summary>
        /// <param name="uniqueId">Care plan note unique identifier</param>
        /// <returns>Care plan note</returns>
        CarePlanNoteDataContract ReadCarePlanNote(Guid uniqueId);

        /// <summary>
        /// Gets CommunicationNotifications list from patient's history
        /// </summary>
        /// <param name="request">Request data contact</param>
        /// <returns>List of type CommunicationNotificationsDataContract</returns>
        CommunicationNotificationsDataContract ReadCommunicationNotifications(ReadCommunicationNotificationsDataContract request);

        /// <summary>
        /// Method to retrieve all dispensing options
        /// </summary>
        /// <returns>List of dispensing options available at the pharmacy</returns>
        IEnumerable<PharmacyDispensingOptionDataContract> ReadDispensingOption(Guid uniqueId);

        /// <summary>
        /// Method to search EventsHistoryDataContract
        /// </summary>
        /// <param name="request">uniqueId of prescription</param>
        /// <returns> EventsHistoryDataContract</returns>
        EventsHistoriesDataContract ReadEventsHistories(ReadEventsHistoriesDataContract request);

        /// <summary>
        /// A method to read all follow-ups for patient
        /// </summary>
        /// <param name="request">Patient unique identifier</param>
        /// <returns>Follow-ups of the patient</returns>
        TaskItemCollectionDataContract ReadFollowUpsForPatient(Guid request);

        /// <summary>
        /// Reads group patient list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        GroupPatientListDataContract[] ReadGroupPatientList(ReadGroupPatientListDataContract request);

        /// <summary>
        /// Method to retrieve all attachments for a specific lab result
        /// </summary>
        /// <param name="request">lab result unique numeric identifier</param>
        /// <returns>lab result attached images list</returns>
        FileInfoDataContract[] ReadLabResultAttachedImages(ReadAttachedImageParameterDataContract request);

        /// <summary>
        /// A methode to return the list of patients that the current user had access to
        /// </summary>
        /// <returns></returns>
        PatientCacheHistoryDisplayDataContract[] ReadPatientAccessHistory();

        /// <summary>
        /// Method to retrieve all attachments for a specific patient consent
        /// </summary>
        /// <param name="request">Patient consent unique numeric identifier</param>
        /// <returns>Patient consent's attached images list</returns>
        FileInfoDataContract[] ReadPatientConsentAttachedImages(ReadAttachedImageParameterDataContract request);

        /// <summary>
        /// Reads the patient list based on dispenced date.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Patient list based on dispenced date from the viewFullDispense view</returns>
        IEnumerable<PatientPrescriptionAggregateDataContract> ReadPatientList(ReadPatientListBasedOnDispenceDataContract request);

        /// <summary>
        /// Gets the patient meds check eligibility.
        /// </summary>
        /// <param name="request">The request.</param>
        PatientMedsCheckEligibilityDataContract ReadPatientMedsCheckEligibility(Guid request);

        /// <summary>
        /// Method to retrieve prescriptions based on a particular dispense item status
        /// </summary>
        /// <param name="request">Data contract containing status and start/end time</param>
        /// <returns>Criterions</returns>
        IEnumerable<PatientPrescriptionAggregateDataContract> ReadPrescriptionList(ReadPrescriptionListDataContract request);

        /// <summary>
        /// Method to read a TaskItem
        /// </summary>
        /// <param name="uniqueId">TaskItem unique identifier</param>
        /// <returns>TaskItem log</returns>
        TaskItemDataContract ReadTaskItem(Guid uniqueId);

        /// <summary>
        /// Method to treatment fidelity list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Lisf of treatment fidelity</returns>
        IEnumerable<PatientPrescriptionAggregateDataContract> ReadTreatmentFidelity(ReadTreatmentFidelityDataContract request);

        /// <summary>
        /// Rejects the virtual pharmacy registration.
        /// </summary>
        /// <param name="request">The request.</param>
        void RejectVirtualPharmacyRegistration(RejectVirtualPharmacyRegistrationRequestDataContract request);

        /// <summary>
        /// Saves the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        PatientDataContract Save(PatientDataContract request);

        /// <summary>
        /// Saves the patient care plans.
        /// </summary>
        /// <param name="request">The request.</param>
        void SavePatientCarePlans(SavePatientCarePlansRequestDataContract request);

        /// <summary>
        /// Saves the patient reference ranges.
        /// </summary>
        /// <param name="request">The request.</param>
        void SavePatientLabReferenceRanges(SavePatientLabReferenceRangesRequestDataContract request);

        /// <summary>
        /// Method to search all allergens from the database and web services.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>AllAllergenSearchResultDataContract</returns>
        AllAllergenSearchResultDataContract SearchAllergens(AllAllergenSearchCriteriaDataContract request);

        /// <summary>
        /// Method to search for condition.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>conditions</returns>
        AggregateSearchResultDataContract<ConditionResultDataContract> SearchConditions(ConditionSearchParametersDataContract request);

        /// <summary>
        /// Method to search for dispensing options.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Dispensing options</returns>
        AggregateSearchResultDataContract<DispensingOptionResultDataContract> SearchDispensingOptions(DispensingOptionSearchParametersDataContract request);

        /// <summary>
        /// Searches the existing care plan names.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        IEnumerable<string> SearchExistingCarePlanNames(string request);

        /// <summary>
        /// Searches the merged patients.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        /// <returns>The search result</returns>
        AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchMergedPatients(Guid uniqueId);

        /// <summary>
        /// Method to search for patient.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>patients</returns>
        AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchPatient(PatientSearchParametersDataContract request);

        /// <summary>
        /// Method to search for RxNumber
        /// </summary>
        /// <param name="request">Search string and patient unique identifier</param>
        /// <returns>List of matching prescription numbers</returns> 
        IEnumerable<RxNumberSearchResultDataContract> SearchPrescriptionsByPatient(SearchStringByPatientDataContract request);

        /// <summary>
        /// Method to search ProfessionalService
        /// </summary>
        /// <param name="request">Search string and patient unique identifier</param>
        /// <returns>List of matching professional services</returns>
        IEnumerable<ProfessionalServiceSearchResultDataContract> SearchProfessionalServiceByPatient(SearchStringByPatientDataContract request);

        /// <summary>
        /// Method to search for receipt by receipt number
        /// </summary>
        /// <param name="request">Receipt Number</param>
        /// <returns>Receipt DataContract</returns>
        ReceiptDataContract SearchReceiptByNumber(Int64 request);

        /// <summary>
        /// Method to search for street name.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>streets</returns>
        AggregateSearchResultDataContract<StreetNameSearchResultDataContract> SearchStreetName(SearchStreetCriteriaDataContract request);

        /// <summary>
        /// Sends patient notifications
        /// </summary>
        /// <param name="request">Datacontract that contains parameters to send notifications</param>
        void SendPatientNotifications(SendCustomNotificationDataContract request);

        /// <summary>
        /// Updates the booster status.
        /// </summary>
        /// <param name="request">The vaccination booster.</param>
        void UpdateBoosterStatus(VaccinationBoosterDataContract request);

        /// <summary>
        /// Updates the care plan template.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        Guid UpdateCarePlanTemplate(CarePlanTemplateDataContract request);

        /// <summary>
        /// Updates a communication template
        /// </summary>
        /// <param name="request">Datacontract defining communication template parameters</param>
        /// <returns>uniqueId of the updated communication template</returns>
        Guid UpdateCommunicationTemplate(CommunicationTemplateDataContract request);

        /// <summary>
        /// Updates the next contacted pre authorized refill.
        /// </summary>
        /// <param name="request">The request.</param>
        void UpdateNextContactedPreAuthorizedRefill(UpdateNextContactedPreAuthorizedRefillDataContract request);

        /// <summary>
        /// Updates the pre authorized refill.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Unique id</returns>
        Guid UpdatePreAuthorizedRefill(PreAuthorizedRefillDataContract request);

        /// <summary>
        /// Updates the pre authorized refill next refill.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Disabled pre-authorized refill</returns>
        PreAuthorizedRefillDataContract UpdatePreAuthorizedRefillNextRefill(PreAuthorizedRefillDataContract request);

        /// <summary>
        /// Updates the prescription TaskItems status.
        /// </summary>
        /// <param name="request">The request.</param>
        void UpdatePrescriptionTaskItemsStatus(UpdatePrescriptionStatusRequestDataContract request);
    }
}
