/*
 * Forwards patient, allergen, ingredient, printing-preference, prescription-search and commerce
 * requests from the presentation layer to remote service clients, which it gets from injected
 * factories. Synchronous members call a client directly and return its answer. Asynchronous
 * members pass a private worker method and the caller's callback to a shared SearchController or
 * QueueableController, chosen by a fixed index into one of two static lists. Both lists are shared
 * by every PatientController instance, so each index used below must keep matching its position in
 * the list it was built from.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Pharmacy.Presentation.Controller.Params;
using CommonServiceLocator;
using Pharmacy.DataContract.Patient;
using PatientDataContract = Pharmacy.DataContract.Patient.PatientDataContract;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Commerce;
using Infrastructure.Proxy;
using System.Threading.Tasks;
using Pharmacy.DataContract.Search;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Controller
{
    public class PatientController : IPatientController
    {
        /// <summary>
        /// The fields keep factories rather than clients, so a client is obtained only when a
        /// member needs one.
        /// </summary>
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        private readonly Func<ITaskServiceSimpleClient> _taskClientFactory;
        private readonly Func<IPharmacyCommerceServiceSimpleClient> _pharmacyCommerceClientFactory;

        public PatientController(
            Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory,
            Func<IPatientServiceSimpleClient> patientClientFactory,
            Func<ITaskServiceSimpleClient> taskClientFactory,
            Func<IPharmacyCommerceServiceSimpleClient> pharmacyCommerceClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _pharmacyCommerceClientFactory = pharmacyCommerceClientFactory;
            _patientClientFactory = patientClientFactory;
            _taskClientFactory = taskClientFactory;
        }

        /// <summary>
        /// Each read of this property, and of the three below, calls the factory again; whether
        /// that gives a new client or a shared one depends on the injected factory.
        /// </summary>
        protected IPharmacyCdmServiceSimpleClient PharmacyCdmClientFactory
        {
            get
            {
                return _pharmacyCdmClientFactory.Invoke();
            }
        }

        protected IPatientServiceSimpleClient PatientClientFactory
        {
            get
            {
                return _patientClientFactory.Invoke();
            }
        }

        protected ITaskServiceSimpleClient TaskClientFactory
        {
            get
            {
                return _taskClientFactory.Invoke();
            }
        }

        protected IPharmacyCommerceServiceSimpleClient PharmacyCommerceClientFactory
        {
            get
            {
                return _pharmacyCommerceClientFactory.Invoke();
            }
        }

        #region IPatientController members

        public PatientDataContract GetFullProfileDirect(PatientGetFullProfileRequest patientRequest)
        {
            return PatientClientFactory.GetFullProfile(patientRequest);
        }

        /// <summary>
        /// The Task constructor creates a cold task, so nothing runs until the caller calls Start
        /// on it; awaiting it without starting it never completes.
        /// </summary>
        public Task<PatientDataContract> GetFullProfile(PatientGetFullProfileRequest patientRequest)
        {
            return new Task<PatientDataContract>(
                () =>
                   {
                       return GetFullProfileDirect(patientRequest);
                   });
        }

        #region Allergen

        /// <summary>
        /// Three search controllers shared by all instances, used as 0 for allergens, 1 for
        /// prescriptions by patient and 2 for professional services by patient.
        /// </summary>
        private static readonly List<SearchController> SearchControllers = SearchController.InitList(3);

        /// <summary>
        /// SearchController receives the criteria, the private worker below, the callback and the
        /// direct flag; it decides how and where the worker and the callback are run.
        /// </summary>
        public void SearchAllergen(AllAllergenSearchCriteriaDataContract searchCriteria, Action<AllAllergenSearchResultDataContract> callback, bool direct)
        {
            SearchControllers[0].Search(searchCriteria, SearchAllergen, callback, direct);
        }

        private AllAllergenSearchResultDataContract SearchAllergen(AllAllergenSearchCriteriaDataContract searchCriteria)
        {
            return PatientClientFactory.SearchAllergens(searchCriteria);
        }

        #endregion Allergen

        #region Ingredient
        public IngredientDataContract ReadIngredient(Guid uniqueId)
        {
            return PharmacyCdmClientFactory.ReadIngredient(uniqueId);
        }
        #endregion Ingredient

        /// <summary>
        /// The position of each name is the index the methods below use: 0 allergen extraction, 1
        /// attached images, 2 MAR chart preferences, 3 compliance pack preferences, 4 external
        /// providers, 5 care plan links, 6 consent images, 7 RAMQ contribution, 8 payment card.
        /// Inserting or reordering names shifts those indexes.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
            new string[]
                {
                    "PatientController.ExtractAllergenCollectionFromMedication",
                    "PatientController.GetAttachedImagesAsync",
                    "PatientController.ReadAllMarChartPrintingPreference",
                    "PatientController.ReadAllCompliancePackPrintingPreference",
                    "PatientController.ReadAllExternalProviderConfiguration",
                    "PatientController.GetPrescriptionCarePlanNoteLinks",
                    "PatientController.ReadConsentAttachedImagesAsync",
                    "PatientController.GetRamqCumulativeContribution",
                    "PatientController.ManagePaymentCard"
                });
        #region ExtractAllergenCollectionFromMedication

        public void ExtractAllergenCollectionFromMedication(ExtractAllergenCollectionFromMedicationParam param, Action<ExtractAllergenCollectionFromMedicationResult> callback)
        {
            QueueableControllers[0].Enqueue(
                param,
                ExtractAllergenCollectionFromMedication,
                callback);
        }

        /// <summary>
        /// Runs as the queued worker. The result echoes the incoming param, so the callback can
        /// tell which request it answers. For example, with three product ingredients where only
        /// one has an AllergenType, the result holds that one ingredient; with none, or with a null
        /// or empty read, it holds an empty array rather than null.
        /// </summary>
        private ExtractAllergenCollectionFromMedicationResult ExtractAllergenCollectionFromMedication(ExtractAllergenCollectionFromMedicationParam param)
        {
            ExtractAllergenCollectionFromMedicationResult result = new ExtractAllergenCollectionFromMedicationResult
                                                                       {
                                                                           Param = param
                                                                       };
            // The allergen's unique id is used as the key for reading product ingredients from the
            // CDM client.
            ProductIngredientDataContract[] productIngredients = PharmacyCdmClientFactory.ReadAllProductIngredients(param.AllergenUniqueId);
            if ((productIngredients == null) || (!productIngredients.Any()))
            {
                result.Result = new string[] { };
                return result;
            }
            // Only ingredients with an allergen type set count as allergens.
            List<ProductIngredientDataContract> productIngredientsWithAllergenType = productIngredients.Where(a => a.Ingredient.AllergenType != null).ToList();
            if (!productIngredientsWithAllergenType.Any())
            {
                result.Result = new string[] { };
                return result;
            }
            result.Result = productIngredientsWithAllergenType.Select(o => o.Ingredient).ToArray();

            return result;
        }

        #endregion ExtractAllergenCollectionFromMedication

        #region GetCommerceIndividualOid
        /// <summary>
        /// Returns Guid.Empty when the commerce service finds no individual for the patient, so
        /// callers must test for Guid.Empty rather than null.
        /// </summary>
        public Guid GetCommerceIndividualOid(Guid patientOid)
        {
            IndividualDataContract commerceIndividual = PharmacyCommerceClientFactory.ReadIndividualByPatientOID(patientOid);
            return (commerceIndividual != null) ? commerceIndividual.UniqueId : Guid.Empty;
        }
        #endregion GetCommerceIndividualOid

        #region Attached images

        public void GetAttachedImagesAsync(DataContractBase patientIdentifier, Action<FileInfoDataContract[]> callback)
        {
            // Builds a two-step chain: the fetch, with the patient's UniqueId as its param,
            // followed by the caller's callback marked RunOnUI. Both steps capture
            // SecurityContext.Current at the time of this call, which is the calling thread's
            // context, not the context of the worker that later runs them.
            List<QueueableAction> actions = new List<QueueableAction>(2) {new QueueableAction<Guid, FileInfoDataContract[]>(GetAttachedImages, Infrastructure.Common.Context.SecurityContext.Current) {Param = patientIdentifier.UniqueId}, new QueueableAction<FileInfoDataContract[]>(callback, Infrastructure.Common.Context.SecurityContext.Current) {RunOnUI = true}};          
            QueueableControllers[1].QueueAction(actions, false);
        }

        /// <summary>
        /// A null reply from the service is passed on as null; anything else is copied into an
        /// array.
        /// </summary>
        private FileInfoDataContract[] GetAttachedImages(Guid patientUniqueId)
        {
            var images = PatientClientFactory.GetAttachedImages(patientUniqueId);
            return images != null ? images.ToArray() : null;
        }

        #endregion Attached images

        #region Printing Preference

        public void ReadAllMarChartPrintingPreference(Action<PrintingMedicationAdministrationRecordParamDataContract[]> callback)
        {
            // Queue slot 2; the worker takes a bool only to match Enqueue's
            // parameter-plus-callback shape.
            QueueableControllers[2].Enqueue(false, ReadAllMarChartPrintingPreference, callback);
        }

        private PrintingMedicationAdministrationRecordParamDataContract[] ReadAllMarChartPrintingPreference(bool test)
        {
            return PatientClientFactory.ReadAllMarChartPrintingPreferences();
        }

        public void ReadAllCompliancePackPrintingPreference(Action<PrintCompliancePackParamDataContract[]> callback)
        {
            // Queue slot 3, following the same pattern as the MAR chart preferences above.
            QueueableControllers[3].Enqueue(false, ReadAllCompliancePackPrintingPreference, callback);
        }

        private PrintCompliancePackParamDataContract[] ReadAllCompliancePackPrintingPreference(bool test)
        {
            return PatientClientFactory.ReadAllCompliancePackPrintingPreferences();
        }

        #endregion Printing Preference

        #region Search Prescription

        public void SearchPrescriptionsByPatient(Infrastructure.DataContract.Patient.SearchStringByPatientSearchCriteriaDataContract searchCriteria, Action<RxNumberSearchResultDataContract[]> callback, bool direct)
        {
            SearchControllers[1].Search(searchCriteria, SearchPrescriptionsByPatient, callback, direct);
        }

        /// <summary>
        /// Only the inner SearchStringByPatientDataContract is sent to the service; the outer
        /// criteria object stays with the search controller.
        /// </summary>
        private RxNumberSearchResultDataContract[] SearchPrescriptionsByPatient(Infrastructure.DataContract.Patient.SearchStringByPatientSearchCriteriaDataContract searchCriteria)
        {
            return (PatientClientFactory.SearchPrescriptionsByPatient(
                searchCriteria.SearchStringByPatientDataContract)).ToArray();
        }
        #endregion  Search Prescription

        #region Search Professional Service

        public void SearchProfessionalServiceByPatient(Infrastructure.DataContract.Patient.SearchStringByPatientSearchCriteriaDataContract searchCriteria, Action<ProfessionalServiceSearchResultDataContract[]> callback, bool direct)
        {
            // Search controller 2, which is separate from the prescription search, so the two
            // searches are handled independently.
            SearchControllers[2].Search(searchCriteria, SearchProfessionalServiceByPatient, callback, direct);
        }

        private ProfessionalServiceSearchResultDataContract[] SearchProfessionalServiceByPatient(Infrastructure.DataContract.Patient.SearchStringByPatientSearchCriteriaDataContract searchCriteria)
        {
            return PatientClientFactory.SearchProfessionalServiceByPatient(searchCriteria.SearchStringByPatientDataContract).ToArray();
        }

        #endregion Search Professional Service

        #region Read all external provider configuration

        public void ReadAllExternalProviderConfiguration(Action<ExternalProviderConfigurationDataContract[]> callback)
        {
            // Queue slot 4; this reads from the CDM client, not the patient client.
            QueueableControllers[4].Enqueue(
                false,
                ReadAllExternalProviderConfiguration,
                callback);
        }

        private ExternalProviderConfigurationDataContract[] ReadAllExternalProviderConfiguration(bool test)
        {
            return PharmacyCdmClientFactory.ReadAllExternalProviderConfiguration();
        }

        #endregion Read all external provider configuration

        #region GetCarePlanNoteLinks

        public void GetPrescriptionCarePlanNoteLinks(Guid prescriptionUniqueId, Action<IEnumerable<CarePlanNoteDataContract>> callback)
        {
            // Queue slot 5; the prescription id is the queued param, and it reaches the worker
            // unchanged.
            QueueableControllers[5].Enqueue(prescriptionUniqueId, GetPrescriptionCarePlanNoteLinks, callback);
        }

        private IEnumerable<CarePlanNoteDataContract> GetPrescriptionCarePlanNoteLinks(Guid prescriptionUniqueId)
        {
            return PatientClientFactory.GetPrescriptionCarePlanNoteLinks(prescriptionUniqueId);
        }
        #endregion GetCarePlanNoteLinks

        #region Read Patient consent attached images 

        public void ReadConsentAttachedImagesAsync(ReadAttachedImageParameterDataContract param, Action<FileInfoDataContract[]> callback)
        {
            // Same two-step pattern as GetAttachedImagesAsync, on queue slot 6, but the whole
            // parameter object is passed as the param instead of a patient id.
            List<QueueableAction> actions = new List<QueueableAction>(2) {new QueueableAction<ReadAttachedImageParameterDataContract, FileInfoDataContract[]>(ReadConsentAttachedImages, Infrastructure.Common.Context.SecurityContext.Current) {Param = param}, new QueueableAction<FileInfoDataContract[]>(callback, Infrastructure.Common.Context.SecurityContext.Current) {RunOnUI = true}};          
            QueueableControllers[6].QueueAction(actions, false);
        }

        private FileInfoDataContract[] ReadConsentAttachedImages(ReadAttachedImageParameterDataContract param)
        {
            return PatientClientFactory.ReadPatientConsentAttachedImages(param);
        }

        #endregion Read Patient consent attached images 

        #region Payment card
        public void ManagePaymentCard(Infrastructure.DataContract.ExternalSystem.ManagePaymentCardRequestDataContract request)
        {
            // Queue slot 8. The caller gets no callback: the request is captured by the delegate,
            // and the completion action is empty.
            QueueableControllers[8].Enqueue((Action)delegate { TaskClientFactory.ManagePaymentCard(request); }, () => { });
        }
        #endregion Payment card 

        #region Ramq Cumulative Contribution

        public void GetRamqCumulativeContribution(Guid coverageStatusUniqueId, Action<List<PrescriptionServiceClaimResultDataContract>> callback)
        {
            // Queue slot 7; the method group resolves to the public single-Guid overload below,
            // the only one matching a function from Guid to the result list.
            QueueableControllers[7].Enqueue(coverageStatusUniqueId, GetRamqCumulativeContribution, callback);
        }

        /// <summary>
        /// Calls the factory field directly, which has the same effect as reading the
        /// PatientClientFactory property.
        /// </summary>
        public List<PrescriptionServiceClaimResultDataContract> GetRamqCumulativeContribution(Guid coverageStatusUniqueId)
        {
            return this._patientClientFactory().GetRamqCumulativeContribution(coverageStatusUniqueId);
        }

        #endregion Ramq Cumulative Contribution

        /// <summary>
        /// Has scheduled transaction
        /// </summary>
        /// <param name="patients">
        /// Patient guids
        /// </param>
        /// <returns>
        /// True if a scheduled transaction exist
        /// </returns>
        public bool HasScheduledTransaction(List<Guid> patients)
        {
            // The whole list goes to the service in one call, and the single boolean answer comes
            // back unchanged.
            return this._patientClientFactory().HasScheduledTransaction(patients);
        }

         /// <summary>
        /// Read all configured custom patient group
        /// </summary>
        /// <returns>
        /// Patients groups
        /// </returns>
        public List<PatientsGroupsDataContract> ReadAllPatientsGroups()
        {
            return this._patientClientFactory().ReadAllPatientsGroups();
        }
        #endregion
    }
}
