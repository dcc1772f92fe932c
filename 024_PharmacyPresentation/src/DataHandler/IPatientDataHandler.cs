using Infrastructure.DataContract;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using System;

namespace Pharmacy.Presentation.DataHandler
{
    /// <summary>
    /// Patient data handler interface
    /// </summary>
    public interface IPatientDataHandler
    {
        /// <summary>
        /// Searches the patient.
        /// </summary>
        /// <param name="patientSearchParameters">The patient search parameters.</param>
        AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchPatient(PatientSearchParametersDataContract patientSearchParameters);

        /// <summary>
        /// Gets the summary profile.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique id.</param>
        PatientSummaryDataContract GetSummaryProfile(Guid patientUniqueId);

        /// <summary>
        /// Gets the full profile.
        /// </summary>
        /// <param name="patientIdentifierbool">The patient identifier.</param>
        PatientDataContract GetFullProfile(DataContractBase patientIdentifierbool);

        /// <summary>
        /// Gets the full profile.
        /// </summary>
        /// <param name="patientIdentifierbool">The patient identifier.</param>
        /// <param name="cacheRefresh">if data cache refeshing needed.</param>
        PatientDataContract GetFullProfile(DataContractBase patientIdentifierbool, bool cacheRefresh);
        /// <summary>
        /// Gets the full profile.
        /// </summary>
        /// <param name="patientIdentifierbool">The patient identifier.</param>
        /// <param name="cacheRefresh">if data cache refeshing needed.</param>
        /// <param name="loadProfileSections">input load profile Section.</param>
        PatientDataContract GetFullProfile(DataContractBase patientIdentifierbool, bool cacheRefresh, LoadProfileSection loadProfileSections);

        /// <summary>
        /// Adds the full profile.
        /// </summary>
        /// <param name="patientDataContract">The patient data contract.</param>
        PatientDataContract AddFullProfile(PatientDataContract patientDataContract);

        /// <summary>
        /// Saves the specified patient data contract.
        /// </summary>
        /// <param name="patientDataContract">The patient data contract.</param>
        PatientDataContract Save(PatientDataContract patientDataContract);

        /// <summary>
        /// Searches the allergens.
        /// </summary>
        /// <param name="allAllergenSearchCriteria">The all allergen search criteria.</param>
        AllAllergenSearchResultDataContract SearchAllergens(AllAllergenSearchCriteriaDataContract allAllergenSearchCriteria);

        /// <summary>
        /// Searches the dispensing options.
        /// </summary>
        /// <param name="dispensingOptionSearchParameter">The dispensing option search parameter.</param>
        AggregateSearchResultDataContract<DispensingOptionResultDataContract> SearchDispensingOptions(DispensingOptionSearchParametersDataContract dispensingOptionSearchParameter);

        /// <summary>
        /// Searches the conditions.
        /// </summary>
        /// <param name="conditionSearchParameter">The condition search parameter.</param>
        AggregateSearchResultDataContract<ConditionResultDataContract> SearchConditions(ConditionSearchParametersDataContract conditionSearchParameter);

        /// <summary>
        /// Reads all coverage
        /// </summary>
        PatientCardDataContract[] ReadAllCoverage(DataContractBase request);

        /// <summary>
        /// Inserts the images.
        /// </summary>
        /// <param name="request">The request.</param>
        void InsertImages(PatientAttachedImagesDataContract request);

        /// <summary>
        /// Deletes the images.
        /// </summary>
        /// <param name="request">The request.</param>
        void DeleteImages(PatientAttachedImagesDataContract request);

        /// <summary>
        /// Gets the prescription service.
        /// </summary>
        /// <param name="prescriptionUniqueId">The prescription unique id.</param>
        PrescriptionServiceDataContract GetPrescriptionService(Guid prescriptionUniqueId);

        /// <summary>
        /// Loads the default medication's picture.
        /// </summary>
        /// <param name="patient">The patient.</param>
        void LoadDefaultPicture(PatientDataContract patient);
    }
}
