/*
 * Declares patient-level operations: full profile loading, allergen search and extraction,
 * attached images, printing preferences, prescription and professional service searches, care plan
 * notes, payment cards and scheduled transaction checks. Most reads return nothing and hand their
 * results to a callback. The full profile is offered both as a Task and as a blocking call.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Patient;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Controller.Params;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PatientSearchCriteriaDataContract = Pharmacy.DataContract.Patient.AllAllergenSearchCriteriaDataContract;
using PatientSearchResultDataContract = Pharmacy.DataContract.Patient.AllAllergenSearchResultDataContract;
using SearchPrescriptionsByPatientCriteriaDataContract = Infrastructure.DataContract.Patient.SearchStringByPatientSearchCriteriaDataContract;
using SearchProfessionalServiceByPatientCriteriaDataContract = Infrastructure.DataContract.Patient.SearchStringByPatientSearchCriteriaDataContract;

namespace Pharmacy.Presentation.Controller
{
    public interface IPatientController
    {
        /// <summary>
        /// GetFullProfile and GetFullProfileDirect take the same request: the first returns a Task
        /// to await, and the second blocks and returns the profile itself.
        /// </summary>
        Task<PatientDataContract> GetFullProfile(PatientGetFullProfileRequest patientRequest);
        /// <summary>
        /// The criteria and result type names here are file-local aliases of the all-allergen
        /// search contracts, not patient search contracts.
        /// </summary>
        void SearchAllergen(PatientSearchCriteriaDataContract searchCriteria, Action<PatientSearchResultDataContract> callback, bool direct);
        IngredientDataContract ReadIngredient(Guid uniqueId);
        void ExtractAllergenCollectionFromMedication(ExtractAllergenCollectionFromMedicationParam param, Action<ExtractAllergenCollectionFromMedicationResult> callback);
        PatientDataContract GetFullProfileDirect(PatientGetFullProfileRequest patientRequest);
        Guid GetCommerceIndividualOid(Guid patientOid);
        void GetAttachedImagesAsync(DataContractBase patientIdentifier, Action<FileInfoDataContract[]> callback);
        void ReadAllMarChartPrintingPreference(Action<PrintingMedicationAdministrationRecordParamDataContract[]> callback);
        void ReadAllCompliancePackPrintingPreference(Action<PrintCompliancePackParamDataContract[]> callback);

        void ReadAllExternalProviderConfiguration(Action<ExternalProviderConfigurationDataContract[]> callback);
        /// <summary>
        /// The criteria types of this search and of SearchProfessionalServiceByPatient are two
        /// aliases of the same SearchStringByPatientSearchCriteriaDataContract, so one criteria
        /// object fits both.
        /// </summary>
        void SearchPrescriptionsByPatient(SearchPrescriptionsByPatientCriteriaDataContract searchCriteria, Action<RxNumberSearchResultDataContract[]> callback, bool direct);
        void SearchProfessionalServiceByPatient(SearchProfessionalServiceByPatientCriteriaDataContract searchCriteria, Action<ProfessionalServiceSearchResultDataContract[]> callback, bool direct);
        void GetPrescriptionCarePlanNoteLinks(Guid prescriptionUniqueId, Action<IEnumerable<CarePlanNoteDataContract>> callback);
        void ReadConsentAttachedImagesAsync(ReadAttachedImageParameterDataContract param, Action<FileInfoDataContract[]> callback);

        void ManagePaymentCard(ManagePaymentCardRequestDataContract request);

        void GetRamqCumulativeContribution(Guid coverageStatusUniqueId, Action<List<PrescriptionServiceClaimResultDataContract>> callback);

        /// <summary>
        /// Takes a list of patient guids and returns a single bool for the whole list, not one
        /// answer per patient.
        /// </summary>
        bool HasScheduledTransaction(List<Guid> patients);
        List<PatientsGroupsDataContract> ReadAllPatientsGroups();
    }
}
