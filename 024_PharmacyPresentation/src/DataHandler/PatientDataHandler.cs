/*
 * Serves patient data to the presentation layer, mostly by wrapping each argument in a request
 * object and passing it to the patient client held by the PatientController base. Full profiles
 * come from the base's asynchronous GetFullProfile; this class hands that task to TaskManager,
 * reads its result and then applies a default picture. Summary profiles are read through a per-id
 * cache that is filled on a miss. Prescription services and file images come from clients resolved
 * through the ServiceLocator on each call rather than injected.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.CacheManager;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using CommonServiceLocator;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers.Interface;

namespace Pharmacy.Presentation.DataHandler
{
    public class PatientDataHandler : PatientController, IPatientDataHandler
    {
        /// <summary>
        /// Summaries checked by patient id; nothing in this class removes entries, so a cached
        /// summary is returned until the cache is changed elsewhere.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<PatientSummaryDataContract>> _patientSummariesCache;
        private readonly Lazy<IApplicationLoggerController> _diagnosticLogFactory;
        private readonly Lazy<IUserContextManager> _userContextManagerFactory;
        private readonly Lazy<ITorsaTroController> _torsaTroController;

        /// <summary>
        /// These properties create their dependency on first use, so construction itself builds
        /// none of them.
        /// </summary>
        protected DictionnaryCacheManager<PatientSummaryDataContract> PatientSummariesCache => _patientSummariesCache.Value;
        protected IApplicationLoggerController DiagnosticController => _diagnosticLogFactory.Value;
        protected IUserContextManager UserContextManager => _userContextManagerFactory.Value;
        protected ITorsaTroController TorsaTroController => _torsaTroController.Value;

        /// <summary>
        /// The four client factories go to PatientController; only the cache, logger, user-context
        /// and TorsaTro factories are kept here.
        /// </summary>
        public PatientDataHandler(Func<DictionnaryCacheManager<PatientSummaryDataContract>> patientSummariesCacheFactory,
            Func<IApplicationLoggerController> diagnosticLogFactory,
            Func<IUserContextManager> userContextManagerFactory,
            Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory,
            Func<IPatientServiceSimpleClient> patientClientFactory,
            Func<ITaskServiceSimpleClient> taskClientFactory,
            Func<ITorsaTroController> torsaTroControllerFunc,
            Func<IPharmacyCommerceServiceSimpleClient> pharmacyCommerceClientFactory
            ) : base(pharmacyCdmClientFactory, patientClientFactory, taskClientFactory, pharmacyCommerceClientFactory)
        {
            _patientSummariesCache = new Lazy<DictionnaryCacheManager<PatientSummaryDataContract>>(patientSummariesCacheFactory);
            _userContextManagerFactory = new Lazy<IUserContextManager>(userContextManagerFactory);
            _diagnosticLogFactory = new Lazy<IApplicationLoggerController>(diagnosticLogFactory);
            _torsaTroController = new Lazy<ITorsaTroController>(torsaTroControllerFunc);
        }

        public PrescriptionServiceDataContract GetPrescriptionService(Guid prescriptionUniqueId)
        {
            // Asks for every section of the prescription service (FillInfosSection.All) for the
            // given id.
            var prescriptionServiceDataContract = ServiceLocator.Current.GetInstance<IPrescriptionServiceSimpleClient>().GetPrescriptionService(new GetPrescriptionServiceDataContract(prescriptionUniqueId, FillInfosSection.All));
            return prescriptionServiceDataContract;
        }

        public AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchPatient(PatientSearchParametersDataContract patientSearchParameters)
        {
            var result = base.PatientClientFactory.SearchPatient(new Request<PatientSearchParametersDataContract>(patientSearchParameters));
            return result;
        }

        /// <summary>
        /// Builds the request the base expects; the returned task is handed to TaskManager and read
        /// by the public three-argument overload.
        /// </summary>
        private Task<PatientDataContract> GetFullProfile(Guid patientIdentifier, LoadProfileSection sectionsToLoad)
        {
            var request = new PatientGetFullProfileRequest { UniqueId = patientIdentifier, SectionToLoad = sectionsToLoad };
            return base.GetFullProfile(request);
        }

        /// <summary>
        /// Returns null for a null task; otherwise Result blocks until the task ends and rethrows a
        /// failure wrapped in AggregateException.
        /// </summary>
        private static T GetResult<T>(Task<T> task) where T : class
        {
            if (task == null)
                return null;

            // ReSharper disable once PossibleNullReferenceException
            return task.Result ?? null;
        }

        /// <summary>
        /// The overloads chain down to the three-argument form with cacheRefresh false and all
        /// profile sections.
        /// </summary>
        public PatientDataContract GetFullProfile(DataContractBase patientIdentifier)
        {
            return GetFullProfile(patientIdentifier, false);
        }

        public PatientDataContract GetFullProfile(DataContractBase patientIdentifier, bool cacheRefresh)
        {
            return GetFullProfile(patientIdentifier, cacheRefresh, LoadProfileSection.All);
        }

        public PatientDataContract GetFullProfile(DataContractBase patientIdentifier, bool cacheRefresh, LoadProfileSection loadProfileSections)
        {
            // An empty id returns null without calling the server; patientIdentifier itself must
            // not be null.
            if (patientIdentifier.UniqueId == Guid.Empty)
                return null;

            var getPatientTask = GetFullProfile(patientIdentifier.UniqueId, loadProfileSections);
            // The single task is handed to TaskManager with the default scheduler before its
            // result is read.
            TaskManager.StartParallelWaitAll(new Task[] { getPatientTask }, TaskScheduler.Default);

            var getPatientResult = GetResult(getPatientTask);
            // Applies the default picture to the loaded profile before returning it, so every
            // overload returns the same shape of result.
            LoadDefaultPicture(getPatientResult);
            return getPatientResult;
        }

        public PatientDataContract AddFullProfile(PatientDataContract patientDataContract)
        {
            // RequestHelper wraps the contract in a request; AddFullProfile and Save differ only
            // in the client call used.
            var request = RequestHelper.CreateRequest(patientDataContract);
            return base.PatientClientFactory.AddFullProfile(request);
        }

        public PatientDataContract Save(PatientDataContract patientDataContract)
        {
            return base.PatientClientFactory.Save(RequestHelper.CreateRequest(patientDataContract));
        }

        public BitmapImage LoadImageDetail(FileInfoDataContract fileInfo)
        {
            // Both the image helper and the file client are resolved per call; the file is fetched
            // by the UniqueId of fileInfo and its data turned into a BitmapImage.
            var fileImageHelper = ServiceLocator.Current.GetInstance<IFileImageHelper>();
            var fileadData = ServiceLocator.Current.GetInstance<IFileServiceSimpleClient>().ReadFileData(new ReadFileDataMessageContract { UniqueId = fileInfo.UniqueId });

            var image = fileImageHelper.LoadImageDetail(fileadData);
            return image;
        }

        public void LoadDefaultPicture(PatientDataContract patient)
        {
            // Delegates to PatientPictureHandler, the same step GetFullProfile applies to each
            // profile it loads.
            PatientPictureHandler.LoadDefaultPicture(patient);
        }

        public AllAllergenSearchResultDataContract SearchAllergens(AllAllergenSearchCriteriaDataContract allAllergenSearchCriteria)
        {
            var result = base.PatientClientFactory.SearchAllergens(new Request<AllAllergenSearchCriteriaDataContract>
            {
                DataContract = allAllergenSearchCriteria
            });

            return result;
        }

        public AggregateSearchResultDataContract<DispensingOptionResultDataContract> SearchDispensingOptions(
            DispensingOptionSearchParametersDataContract dispensingOptionSearchParameter)
        {
            var result = base.PatientClientFactory.SearchDispensingOptions(new Request<DispensingOptionSearchParametersDataContract>
            {
                DataContract = dispensingOptionSearchParameter
            });

            return result;
        }

        public AggregateSearchResultDataContract<ConditionResultDataContract> SearchConditions(ConditionSearchParametersDataContract conditionSearchParameter)
        {
            var result = base.PatientClientFactory.SearchConditions(new Request<ConditionSearchParametersDataContract>
            {
                DataContract = conditionSearchParameter
            });

            return result;
        }

        public PatientCardDataContract[] ReadAllCoverage(DataContractBase request)
        {
            // Only the request's UniqueId is sent; the coverage cards come back as an array from
            // the patient client.
            var result = base.PatientClientFactory.ReadAllCoverage(request.UniqueId);
            return result;
        }

        public void InsertImages(PatientAttachedImagesDataContract request)
        {
            // Attach and detach send the same request type to paired client calls.
            PatientClientFactory.AttachImages(new Request<PatientAttachedImagesDataContract> { DataContract = request });
        }

        public void DeleteImages(PatientAttachedImagesDataContract request)
        {
            PatientClientFactory.DetachImages(new Request<PatientAttachedImagesDataContract> { DataContract = request });
        }

        public PatientSummaryDataContract GetSummaryProfile(Guid patientUniqueId)
        {
            // A cache hit returns the stored item cast to a summary; a miss fetches from the
            // server and stores the result with AddOrUpdate before returning it.
            if (PatientSummariesCache.ContainsKey(patientUniqueId))
                return (PatientSummaryDataContract)PatientSummariesCache[patientUniqueId];

            PatientSummaryDataContract result = PatientClientFactory.GetSummaryProfile(patientUniqueId);

            PatientSummariesCache.AddOrUpdate(result);

            return result;
        }
    }
}
