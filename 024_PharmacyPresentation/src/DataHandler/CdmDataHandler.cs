/*
 * Serves pharmacy reference data, such as relationships, professional and establishment types,
 * chains, detected-issue codes, clinical-problem lists, allergen types, discontinuation and
 * reversal reasons, third parties, dispensing options and provinces, from per-category in-memory
 * caches filled on first use. Each public Read method first calls a private Verify method. That
 * method returns at once when its cache already holds entries, and otherwise fills it from the CDM
 * service client, a built-in table or a hard-coded collection. Province-dependent lists are read
 * through ReadListItems using the active province at the moment of first load. Ingredient and
 * medical-condition reads skip the caches and call the service directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.CacheManager;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using MedicalConditionDataContract = Infrastructure.DataContract.CDM.MedicalConditionDataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.Proxy;
using Unity;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Context;

namespace Pharmacy.Presentation.DataHandler
{
    /// <summary>
    /// Works as a read-through cache: callers only call Read methods, and the first Read for a
    /// category pays for the service round trip while later Reads are answered from memory. No
    /// method in this class clears or refreshes a cache once it holds entries.
    /// </summary>
    public class CdmDataHandler : ICdmDataHandler
    {
        /// <summary>
        /// Supplies ActiveProvince, which is read on each call of a province-dependent Read method.
        /// It only affects the load that first fills a cache, because a filled cache returns early
        /// without looking at the province.
        /// </summary>
        private readonly IApplicationContext _applicationContext;
        /// <summary>
        /// Invoked afresh for each service request rather than held as a single client instance.
        /// Each Verify method and each ReadListItems call invokes it once, so one ReadList round
        /// trip means one factory call.
        /// </summary>
        private readonly Func<IPharmacyCdmServiceSimpleClient>  _pharmacyCdmServiceFactory;
        /// <summary>
        /// Lazy wrapper around the injected cache factory, so the DictionnaryCacheManager is only
        /// created on the first read of the property below. Every cache field in this class follows
        /// the same field-plus-property pattern.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<PersonalRelationshipDataContract>> _personalRelationshipCache;
        /// <summary>
        /// Dictionary-style caches expose Values whose elements wrap the data contract in Item. The
        /// Read methods unwrap them with Select(item =&gt; item.Item), while
        /// ReadPersonalRelationship uses the indexer, which yields the contract itself.
        /// </summary>
        protected DictionnaryCacheManager<PersonalRelationshipDataContract> PersonalRelationshipCache
        {
            get
            {
                return _personalRelationshipCache.Value;
            }
        }
        private readonly Lazy<DictionnaryCacheManager<ProfessionalTypeDataContract>> _professionalTypeCache;
        protected DictionnaryCacheManager<ProfessionalTypeDataContract> ProfessionalTypeCache
        {
            get
            {
                return _professionalTypeCache.Value;
            }
        }
        private readonly Lazy<DictionnaryCacheManager<EstablishmentTypeDataContract>> _establishmentTypeCache;
        protected DictionnaryCacheManager<EstablishmentTypeDataContract> EstablishmentTypeCache
        {
            get
            {
                return _establishmentTypeCache.Value;
            }
        }
        private readonly Lazy<DictionnaryCacheManager<ChainDataContract>> _chainCache;
        protected DictionnaryCacheManager<ChainDataContract> ChainCache
        {
            get
            {
                return _chainCache.Value;
            }
        }
        /// <summary>
        /// Filled from the built-in table in VerifyDetectedIssueCache, not from the service.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<DetectedIssueDataContract>> _detectedIssueCache;
        protected DictionnaryCacheManager<DetectedIssueDataContract> DetectedIssueCache
        {
            get
            {
                return _detectedIssueCache.Value;
            }
        }
        /// <summary>
        /// Filled from the InternalProductNotificationIssueReason standard list, with each list
        /// item wrapped in a DetectedIssueManagementDataContract.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<DetectedIssueManagementDataContract>> _detectedIssueManagementCache;
        protected DictionnaryCacheManager<DetectedIssueManagementDataContract> DetectedIssueManagementCache
        {
            get
            {
                return _detectedIssueManagementCache.Value;
            }
        }
        /// <summary>
        /// List-style caches keep ListItemDataContract entries in List. They are filled in one step
        /// through AssignCollection rather than item by item.
        /// </summary>
        private readonly Lazy<ListCacheManager<ListItemDataContract, ClinicalProblemsUpdateReason>> _updateReasonCache;
        protected ListCacheManager<ListItemDataContract, ClinicalProblemsUpdateReason> UpdateReasonCache
        {
            get
            {
                return _updateReasonCache.Value;
            }
        }

        private readonly Lazy<ListCacheManager<ListItemDataContract, ClinicalProblemsSeverity>> _severityCache;
        protected ListCacheManager<ListItemDataContract, ClinicalProblemsSeverity> SeverityCache
        {
            get
            {
                return _severityCache.Value;
            }
        }

        private readonly Lazy<ListCacheManager<ListItemDataContract, ClinicalProblemsCertainty>> _certaintyCache;
        protected  ListCacheManager<ListItemDataContract, ClinicalProblemsCertainty> CertaintyCache
        {
            get
            {
                return _certaintyCache.Value;
            }
        }

        /// <summary>
        /// Loaded from the RefusalReason standard list for the province that is active at the first
        /// read.
        /// </summary>
        private readonly Lazy<ListCacheManager<ListItemDataContract, RxRefusalReason>> _refusalReasons;
        protected ListCacheManager<ListItemDataContract, RxRefusalReason> RefusalReasonsCache
        {
            get
            {
                return _refusalReasons.Value;
            }
        }

        
        /// <summary>
        /// Loaded from the ReactionCodeCodeSystem standard list. ReadAllReactionCode sorts it on
        /// each read rather than keeping it sorted.
        /// </summary>
        private readonly Lazy<ListCacheManager<ListItemDataContract, ReactionCodeType>> _reactionCodeCache;
        protected ListCacheManager<ListItemDataContract, ReactionCodeType>  ReactionCodeCache
        {
            get
            {
                return _reactionCodeCache.Value;
            }
        }

        /// <summary>
        /// Loaded from the AdministrationRoute standard list. It is declared with the same item and
        /// type arguments as the reaction code cache.
        /// </summary>
        private readonly Lazy<ListCacheManager<ListItemDataContract, ReactionCodeType>> _routeCodeCache;
        protected ListCacheManager<ListItemDataContract, ReactionCodeType> RouteCodeCache
        {
            get
            {
                return _routeCodeCache.Value;
            }
        }

        /// <summary>
        /// Its entries come from the AllergyValidatedByCode standard list. The load happens in
        /// VerifyPatientProfessionalServiceCache.
        /// </summary>
        private readonly Lazy<ListCacheManager<ListItemDataContract, PatientProfessionalServiceType>> _patientProfessionalServiceCache;
        protected ListCacheManager<ListItemDataContract, PatientProfessionalServiceType> PatientProfessionalServiceCache
        {
            get
            {
                return _patientProfessionalServiceCache.Value;
            }
        }

        /// <summary>
        /// Filled from the service's full creatinine clearance formula list. The load does not
        /// depend on the province.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<CreatinineClearanceFormulaDataContract>> _creatinineClearanceFormulaCache;
        protected DictionnaryCacheManager<CreatinineClearanceFormulaDataContract> CreatinineClearanceFormulaCache
        {
            get
            {
                return _creatinineClearanceFormulaCache.Value;
            }
        }

        /// <summary>
        /// Filled from HardcodedCollections.SignOffListItems, never from the service.
        /// </summary>
        private readonly Lazy<ListCacheManager<SignOffListItemDataContract>> _signOffListItemCache;
        protected ListCacheManager<SignOffListItemDataContract> SignOffListItemCache
        {
            get
            {
                return _signOffListItemCache.Value;
            }
        }
        /// <summary>
        /// Holds the merged result of several standard lists built by
        /// VerifyDiscontinuationReasonCache. The public discontinuation reads filter it back down
        /// by StandardList.
        /// </summary>
        private readonly Lazy<ListCacheManager<ListItemDataContract, RxDiscontinuationReason>> _discontinuationReasonsCache;
        protected ListCacheManager<ListItemDataContract, RxDiscontinuationReason> DiscontinuationReasonsCache
        {
            get
            {
                return _discontinuationReasonsCache.Value;
            }
        }
        /// <summary>
        /// Holds every third party the service returns, loaded once with no province argument.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<ThirdPartyDataContract>> _thirdPartyCacheLazy;
        protected DictionnaryCacheManager<ThirdPartyDataContract> ThirdPartyCache
        {
            get
            {
                return _thirdPartyCacheLazy.Value;
            }
        }
        /// <summary>
        /// Declared with the one-argument ListCacheManager, while the constructor receives a
        /// factory for the two-argument form. The constructor relies on delegate covariance to
        /// bridge the two.
        /// </summary>
        private readonly Lazy<ListCacheManager<DispensingOptionDataContract>> _dispensingOptionCacheLazy;
        protected ListCacheManager<DispensingOptionDataContract> DispensingOptionCache
        {
            get
            {
                return _dispensingOptionCacheLazy.Value;
            }
        }

        /// <summary>
        /// Holds every province returned by the service, whatever the active province is.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<ProvinceDataContract>> _provinceCacheLazy;
        protected DictionnaryCacheManager<ProvinceDataContract> ProvinceCache
        {
            get
            {
                return _provinceCacheLazy.Value;
            }
        }
        /// <summary>
        /// Loaded from the DispenseReversalReason standard list for the province active at the
        /// first read.
        /// </summary>
        private readonly Lazy<ListCacheManager<ListItemDataContract, DispenseReversalReason>> _dispenseReversalReasonCache;
        protected ListCacheManager<ListItemDataContract, DispenseReversalReason> DispenseReversalReasonCache
        {
            get
            {
                return _dispenseReversalReasonCache.Value;
            }
        }

        /// <summary>
        /// Allergen types are loaded whole from the service. ReadAllergenTypeForAllergenTypeDetail
        /// resolves them by UniqueId.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<AllergenTypeDataContract>> _allergenTypeCache;
        protected DictionnaryCacheManager<AllergenTypeDataContract> AllergenTypeCache
        {
            get
            {
                return _allergenTypeCache.Value;
            }
        }

        /// <summary>
        /// Allergen type details carry AllergenTypeUniqueId and AllergyIntoleranceType, which the
        /// allergen lookup methods use to connect details to types.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<AllergenTypeDetailDataContract>> _allergenTypeDetailCache;
        protected DictionnaryCacheManager<AllergenTypeDetailDataContract> AllergenTypeDetailCache
        {
            get
            {
                return _allergenTypeDetailCache.Value;
            }
        }

        /// <summary>
        /// Stores the context and the service factory, then wraps each cache factory in a Lazy, so
        /// construction makes no service call and builds no cache. Parameter order does not follow
        /// field order. reactionCodeCacheFactory and routeCodeCacheFactory share one type, so
        /// swapping them at a call site would still compile and would mix the two lists.
        /// </summary>
        public CdmDataHandler(IApplicationContext applicationContext
            , Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmServiceFactory,
            Func<DictionnaryCacheManager<PersonalRelationshipDataContract>> personalRelationshipCacheFactory,
            Func<DictionnaryCacheManager<ProfessionalTypeDataContract>> professionalTypeCacheFactory,
            Func<DictionnaryCacheManager<DetectedIssueDataContract>> detectedIssueCacheFactory,
            Func<DictionnaryCacheManager<DetectedIssueManagementDataContract>> detectedIssueManagementCacheFactory,
            Func<ListCacheManager<ListItemDataContract, ClinicalProblemsSeverity>> severityCacheFactory,
            Func<ListCacheManager<ListItemDataContract, ClinicalProblemsCertainty>> certaintyCacheFactory,
            Func<ListCacheManager<ListItemDataContract, RxRefusalReason>> refusalReasonCacheFactory,
            Func<ListCacheManager<ListItemDataContract, PatientProfessionalServiceType>>
                patientProfessionalServiceCacheFactory,
            Func<ListCacheManager<ListItemDataContract, ReactionCodeType>>
                reactionCodeCacheFactory,
            Func<ListCacheManager<ListItemDataContract, ReactionCodeType>>
                routeCodeCacheFactory,
            Func<DictionnaryCacheManager<CreatinineClearanceFormulaDataContract>>
                creatinineClearanceFormulaCache,
             Func<DictionnaryCacheManager<EstablishmentTypeDataContract>>
                establishmentTypeCacheFactory,
                     Func<DictionnaryCacheManager<ChainDataContract>>
                chainCacheFactory,
                          Func<ListCacheManager<SignOffListItemDataContract, SignOffType>> signOffListItem,
            Func<ListCacheManager<ListItemDataContract, RxDiscontinuationReason>> discontinuationReasonsCache,
            Func<DictionnaryCacheManager<ThirdPartyDataContract>> thirdPartyCacheFactory,
            Func<ListCacheManager<DispensingOptionDataContract, DispensingOptionType>> dispensingOptionCacheFactory,
            Func<DictionnaryCacheManager<ProvinceDataContract>> provinceCache,
            Func<ListCacheManager<ListItemDataContract, ClinicalProblemsUpdateReason>> updateReasonCacheFactory,
            Func<ListCacheManager<ListItemDataContract, DispenseReversalReason>> dispenseReversalReasonCacheFactory,
            Func<DictionnaryCacheManager<AllergenTypeDataContract>> allergenTypeCache,
            Func<DictionnaryCacheManager<AllergenTypeDetailDataContract>> allergenTypeDetailCache)
        {
            // The context is kept by reference and queried on every province-dependent read, so
            // its ActiveProvince value is read at call time, not captured here.
            _applicationContext = applicationContext;
            _pharmacyCdmServiceFactory = pharmacyCdmServiceFactory;
            // Lazy<T>(Func<T>) uses the thread-safe ExecutionAndPublication mode, so each factory
            // runs at most once even under concurrent first reads. If a factory throws, that
            // exception is cached and rethrown on every later read of the property.
            _personalRelationshipCache = new Lazy<DictionnaryCacheManager<PersonalRelationshipDataContract>>(personalRelationshipCacheFactory);
            _professionalTypeCache = new Lazy<DictionnaryCacheManager<ProfessionalTypeDataContract>>(professionalTypeCacheFactory);
            _establishmentTypeCache = new Lazy<DictionnaryCacheManager<EstablishmentTypeDataContract>>(establishmentTypeCacheFactory);
            _chainCache = new Lazy<DictionnaryCacheManager<ChainDataContract>>(chainCacheFactory);
            _detectedIssueCache = new Lazy<DictionnaryCacheManager<DetectedIssueDataContract>>(detectedIssueCacheFactory);
            _detectedIssueManagementCache = new Lazy<DictionnaryCacheManager<DetectedIssueManagementDataContract>>(detectedIssueManagementCacheFactory);
            _severityCache = new Lazy<ListCacheManager<ListItemDataContract, ClinicalProblemsSeverity>>(severityCacheFactory);
            _certaintyCache = new Lazy<ListCacheManager<ListItemDataContract, ClinicalProblemsCertainty>>(certaintyCacheFactory);
            _refusalReasons = new Lazy<ListCacheManager<ListItemDataContract, RxRefusalReason>>(refusalReasonCacheFactory);
            _patientProfessionalServiceCache = new Lazy<ListCacheManager<ListItemDataContract, PatientProfessionalServiceType>>(patientProfessionalServiceCacheFactory);
            _reactionCodeCache = new Lazy<ListCacheManager<ListItemDataContract, ReactionCodeType>>(reactionCodeCacheFactory);
            _routeCodeCache = new Lazy<ListCacheManager<ListItemDataContract, ReactionCodeType>>(routeCodeCacheFactory);
            _creatinineClearanceFormulaCache = new Lazy<DictionnaryCacheManager<CreatinineClearanceFormulaDataContract>>(creatinineClearanceFormulaCache);
            // The factory returns ListCacheManager<SignOffListItemDataContract, SignOffType>, but
            // the Lazy expects ListCacheManager<SignOffListItemDataContract>. This compiles
            // through Func covariance, which requires the two-argument type to derive from the
            // one-argument type.
            _signOffListItemCache = new Lazy<ListCacheManager<SignOffListItemDataContract>>(signOffListItem);
            _discontinuationReasonsCache = new Lazy<ListCacheManager<ListItemDataContract, RxDiscontinuationReason>>(discontinuationReasonsCache);
            _thirdPartyCacheLazy = new Lazy<DictionnaryCacheManager<ThirdPartyDataContract>>(thirdPartyCacheFactory);
            // Same covariance bridge as the sign-off cache: the DispensingOptionType-specific
            // factory feeds a Lazy of the one-argument list cache.
            _dispensingOptionCacheLazy = new Lazy<ListCacheManager<DispensingOptionDataContract>>(dispensingOptionCacheFactory);
            _provinceCacheLazy = new Lazy<DictionnaryCacheManager<ProvinceDataContract>>(provinceCache);
            _updateReasonCache = new Lazy<ListCacheManager<ListItemDataContract, ClinicalProblemsUpdateReason>>(updateReasonCacheFactory);
            _dispenseReversalReasonCache = new Lazy<ListCacheManager<ListItemDataContract, DispenseReversalReason>>(dispenseReversalReasonCacheFactory);
            _allergenTypeCache = new Lazy<DictionnaryCacheManager<AllergenTypeDataContract>>(allergenTypeCache);
            _allergenTypeDetailCache = new Lazy<DictionnaryCacheManager<AllergenTypeDetailDataContract>>(allergenTypeDetailCache);
        }

        #region PersonalRelationship
        /// <summary>
        /// Makes sure the cache is loaded, then looks the relationship up by UniqueId through the
        /// cache indexer rather than scanning Values like the other lookups do.
        /// personalRelationship must not be null, because its UniqueId is read without a check.
        /// </summary>
        public PersonalRelationshipDataContract ReadPersonalRelationship(DataContractBase personalRelationship)
        {
            VerifyPersonalRelationshipCache();
            return PersonalRelationshipCache[personalRelationship.UniqueId];
        }

        /// <summary>
        /// Returns a new array on each call, so a caller may reorder or change the array without
        /// touching the cache. The contracts inside it are the cached instances themselves.
        /// </summary>
        public PersonalRelationshipDataContract[] ReadAllPersonalRelationship()
        {
            VerifyPersonalRelationshipCache();
            return
                PersonalRelationshipCache.Values.Select(item => item.Item).ToArray();
        }
        #endregion

        #region ProfessionalType
        /// <summary>
        /// Scans the cached types in a linear pass for the first whose StandardProfessionalType
        /// equals the argument. It returns null when no type matches or when the service supplied
        /// no types.
        /// </summary>
        public ProfessionalTypeDataContract ReadProfessionalTypeDataContract(StandardProfessionalType professionalType)
        {
            VerifyProfessionalTypeCache();
            return ProfessionalTypeCache.Values.FirstOrDefault(item =>
                item.Item.StandardProfessionalType == professionalType);
        }

        /// <summary>
        /// Fills the cache if needed and copies every cached professional type into a fresh array.
        /// </summary>
        public ProfessionalTypeDataContract[] ReadAllProfessionalTypes()
        {
            VerifyProfessionalTypeCache();
            return ProfessionalTypeCache.Values.Select(itemt => itemt.Item).ToArray();
        }

        /// <summary>
        /// Scans for a matching UniqueId instead of using a keyed lookup. It returns null for an
        /// unknown id.
        /// </summary>
        public ProfessionalTypeDataContract ReadProfessionalType(Guid professionalTypeUniqueId)
        {
            VerifyProfessionalTypeCache();
            return ProfessionalTypeCache.Values.FirstOrDefault(item => item.Item.UniqueId == professionalTypeUniqueId);
        }
        #endregion

        #region EstablishmentType
        /// <summary>
        /// Fills the cache on first use and returns all establishment types as a new array.
        /// </summary>
        public EstablishmentTypeDataContract[] ReadAllEstablishmentTypes()
        {
            VerifyEstablishmentTypeCache();
            return EstablishmentTypeCache.Values.Select(item => item.Item).ToArray();
        }

        /// <summary>
        /// Scans for a matching UniqueId and returns null when none matches.
        /// </summary>
        public EstablishmentTypeDataContract ReadEstablishmentType(Guid establishmentTypeUniqueId)
        {
            VerifyEstablishmentTypeCache();
            return
                EstablishmentTypeCache.Values.FirstOrDefault(item => item.Item.UniqueId == establishmentTypeUniqueId);
        }
        #endregion

        #region Chain
        /// <summary>
        /// Fills the chain cache on first use and returns every chain as a new array.
        /// </summary>
        public ChainDataContract[] ReadAllChains()
        {
            VerifyChainCache();
            return ChainCache.Values.Select(item => item.Item).ToArray();
        }

        /// <summary>
        /// Scans the cached chains for the id. It returns null when the id is unknown or the
        /// service returned no chains.
        /// </summary>
        public ChainDataContract ReadChain(Guid chainUniqueId)
        {
            VerifyChainCache();
            return ChainCache.Values.FirstOrDefault(item => item.Item.UniqueId == chainUniqueId);
        }
        #endregion

        #region DetectedIssus
        /// <summary>
        /// Matches Code with C# string equality, which is ordinal and case-sensitive. "Illegal" is
        /// stored in mixed case, so looking up "ILLEGAL" returns null. The table is built locally,
        /// so this never calls the service.
        /// </summary>
        public DetectedIssueDataContract ReadDetectedIssusCode(string code)
        {
            VerifyDetectedIssueCache();
            return DetectedIssueCache.Values.FirstOrDefault(item => item.Item.Code == code);
        }

        /// <summary>
        /// Returns every entry of the built-in table, after filling it on the first call.
        /// </summary>
        public DetectedIssueDataContract[] ReadAllDetectedIssusCode()
        {
            VerifyDetectedIssueCache();
            return
                DetectedIssueCache.Values.Select(item => item.Item).ToArray();
        }

        /// <summary>
        /// On first use, fills the cache from the InternalProductNotificationIssueReason list of
        /// the active province. Later calls return the same entries even if the active province has
        /// changed.
        /// </summary>
        public DetectedIssueManagementDataContract[] ReadAllDetectedIssusManagementCode()
        {
            VerifyDetectedIssueManagementCache(_applicationContext.ActiveProvince);
            return
                DetectedIssueManagementCache.Values.Select(item => item.Item).ToArray();
        }
        #endregion

        #region ClinicalProblemsUpdateReason
        /// <summary>
        /// Loads the clinical-problem update reasons of the active province on the first call, then
        /// returns a fresh array on each call.
        /// </summary>
        public ListItemDataContract[] ReadAllUpdateReason()
        {
            VerifyUpdateReasonCache(_applicationContext.ActiveProvince);
            return UpdateReasonCache.List.ToArray();
        }
        #endregion

        #region ClinicalProblemsSeverities
        /// <summary>
        /// These flags report whether a cache already holds entries without starting a load, so a
        /// caller can tell whether the next Read will reach the service. Reading a flag still
        /// creates the cache object through its Lazy wrapper.
        /// </summary>
        public bool IsSeverityCached { get { return SeverityCache.Any(); } }
        public bool IsCertaintyCached { get { return CertaintyCache.Any(); } }
        public bool IsReactionCodeCached { get { return ReactionCodeCache.Any(); } }
        public bool IsUpdateReasonCached { get { return UpdateReasonCache.Any(); } }
        public bool IsPersonalRelationshipCached { get { return PersonalRelationshipCache.Any(); } }
        public bool IsRouteCodeCached { get { return RouteCodeCache.Any(); } }
        /// <summary>
        /// Loads the severity list for the active province on the first call. Later calls copy the
        /// cached list.
        /// </summary>
        public ListItemDataContract[] ReadAllSeverity()
        {
            VerifySeverityCache(_applicationContext.ActiveProvince);
            return SeverityCache.List.ToArray();
        }
        #endregion

        #region RefusalReasons
        /// <summary>
        /// Refusal reasons follow the same load-once, copy-on-read pattern, keyed to the province
        /// active at first load.
        /// </summary>
        public ListItemDataContract[] ReadAllRefusalReasons()
        {
            VerifyRefusalReasonsCache(_applicationContext.ActiveProvince);
            return RefusalReasonsCache.List.ToArray();
        }
        #endregion

        #region ClinicalProblemsCertainties
        /// <summary>
        /// Certainty values are loaded once for the province active at the first call.
        /// </summary>
        public ListItemDataContract[] ReadAllCertainty()
        {
            VerifyCertaintyCache(_applicationContext.ActiveProvince);
            return CertaintyCache.List.ToArray();
        }
        #endregion


        #region RouteCode
        /// <summary>
        /// Route codes are loaded once for the province active at the first call and copied to a
        /// new array on each read.
        /// </summary>
        public ListItemDataContract[] ReadAllRouteCode()
        {
            VerifyRouteCodeCache(_applicationContext.ActiveProvince);
            return RouteCodeCache.List.ToArray();
        }
        #endregion

        #region AllergenType
        /// <summary>
        /// Fills the allergen type cache on first use and unwraps each entry's Item into a new
        /// array.
        /// </summary>
        public AllergenTypeDataContract[] ReadAllAllergenType()
        {
            VerifyAllergenTypeCache();
            return AllergenTypeCache.Values.Select(v => v.Item).ToArray();
        }

        /// <summary>
        /// Fills the detail cache on first use. The two allergen lookups below go through this
        /// method, so both can trigger the load.
        /// </summary>
        public AllergenTypeDetailDataContract[] ReadAllAllergenTypeDetails()
        {
            VerifyAllergenTypeDetailCache();
            return AllergenTypeDetailCache.Values.Select(v => v.Item).ToArray();
        }

        /// <summary>
        /// Two-step lookup: find the detail with the given id, then the type whose UniqueId equals
        /// that detail's AllergenTypeUniqueId. Example: a detail found with AllergenTypeUniqueId A
        /// returns the cached type with id A, or null if no type has A. An unknown detail id
        /// returns null without reading, or loading, the type cache.
        /// </summary>
        public AllergenTypeDataContract ReadAllergenTypeForAllergenTypeDetail(Guid allergenTypeDetailUniqueId)
        {
            var allergenTypeDetail = ReadAllAllergenTypeDetails()
                .FirstOrDefault(atd => atd.UniqueId == allergenTypeDetailUniqueId);
            if (allergenTypeDetail != null)
            {
                return ReadAllAllergenType()
                       .FirstOrDefault(at => at.UniqueId == allergenTypeDetail.AllergenTypeUniqueId);
            }
            return null;
        }

        /// <summary>
        /// Returns the first detail whose AllergyIntoleranceType matches, or null. When several
        /// details share a type, which one comes first depends on the order of the cache's Values.
        /// </summary>
        public AllergenTypeDetailDataContract ReadAllergenTypeDetailByStandardType(AllergyIntoleranceType allergyIntoleranceType)
        {
            return ReadAllAllergenTypeDetails()
                .FirstOrDefault(atd => atd.AllergyIntoleranceType == allergyIntoleranceType);
        }

        /// <summary>
        /// Common pattern for the dictionary caches: skip if any entry exists, otherwise fetch
        /// everything from the service and AddOrUpdate each result. A null reply adds nothing, and
        /// an empty reply leaves the cache empty, so the next read asks the service again.
        /// </summary>
        private void VerifyAllergenTypeCache()
        {
            if (!AllergenTypeCache.Any())
            {
                AllergenTypeDataContract[] results =
                  _pharmacyCdmServiceFactory().ReadAllAllergenTypes();
                if (results != null)
                {
                    foreach (AllergenTypeDataContract result in results)
                    {
                        AllergenTypeCache.AddOrUpdate(result);
                    }
                }
            }
        }

        /// <summary>
        /// Same load pattern for allergen type details, using a separate service call and a
        /// separate cache.
        /// </summary>
        private void VerifyAllergenTypeDetailCache()
        {
            if (!AllergenTypeDetailCache.Any())
            {
                AllergenTypeDetailDataContract[] results =
                  _pharmacyCdmServiceFactory().ReadAllAllergenTypeDetails();
                if (results != null)
                {
                    foreach (AllergenTypeDetailDataContract result in results)
                    {
                        AllergenTypeDetailCache.AddOrUpdate(result);
                    }
                }
            }
        }
        #endregion

        #region PatientProfessionalService
        /// <summary>
        /// Served from the AllergyValidatedByCode list, loaded with the active province on the
        /// first call.
        /// </summary>
        public ListItemDataContract[] ReadAllPatientProfessionalServices()
        {
            VerifyPatientProfessionalServiceCache(_applicationContext.ActiveProvince);
            return PatientProfessionalServiceCache.List.ToArray();
        }
        #endregion

        #region CreatinineClearanceFormula
        /// <summary>
        /// Formulas are loaded once, with no province argument, and returned as a fresh array.
        /// </summary>
        public CreatinineClearanceFormulaDataContract[] ReadAllCreatinineClearanceFormula()
        {
            VerifyCreatinineClearanceFormulaCache();
            return
                CreatinineClearanceFormulaCache.Values.Select(item => item.Item).ToArray();
        }
        #endregion

        #region DiscontinuationReason
        /// <summary>
        /// Loads the merged discontinuation reasons if needed and returns the first with the given
        /// id. It returns null when the id is not in the merged set.
        /// </summary>
        public ListItemDataContract ReadDiscontinuationReason(Guid discontinuationReasonUniqueId)
        {
            VerifyDiscontinuationReasonCache(_applicationContext.ActiveProvince);
            return DiscontinuationReasonsCache.List.FirstOrDefault(item => item.UniqueId == discontinuationReasonUniqueId);
        }
        /// <summary>
        /// Filters the merged cache back down by each item's StandardList. Under Ontario the merge
        /// never reads OrderDiscontinuationReason, so no item from that list can be found there.
        /// </summary>
        public ListItemDataContract[] ReadDiscontinuationReasonListItems(StandardList standardList)
        {
            VerifyDiscontinuationReasonCache(_applicationContext.ActiveProvince);
            return DiscontinuationReasonsCache.List.Where(item => item.StandardList == standardList).ToArray();
        }
        /// <summary>
        /// Same filter for several lists at once. An empty array gives an empty result. Once the
        /// cache holds items, a null array makes Contains throw ArgumentNullException.
        /// </summary>
        public ListItemDataContract[] ReadDiscontinuationReasonListItems(StandardList[] standardLists)
        {
            VerifyDiscontinuationReasonCache(_applicationContext.ActiveProvince);
            return DiscontinuationReasonsCache.List.Where(item => standardLists.Contains(item.StandardList)).ToArray();
        }
        #endregion

        /// <summary>
        /// Loads all creatinine clearance formulas once. A null reply adds nothing, and the next
        /// call asks again.
        /// </summary>
        private void VerifyCreatinineClearanceFormulaCache()
        {
            if (!CreatinineClearanceFormulaCache.Any())
            {
                CreatinineClearanceFormulaDataContract[] results =
                  _pharmacyCdmServiceFactory().ReadAllCreatinineClearanceFormula();
                if (results != null)
                {
                    foreach (CreatinineClearanceFormulaDataContract result in results)
                    {
                        CreatinineClearanceFormulaCache.AddOrUpdate(result);
                    }
                }
            }
        }

        #region Verify cache
        /// <summary>
        /// Loads all personal relationships from the service when the cache is empty and adds them
        /// one at a time with AddOrUpdate.
        /// </summary>
        private void VerifyPersonalRelationshipCache()
        {
            if (!PersonalRelationshipCache.Any())
            {
                var results =
                  _pharmacyCdmServiceFactory().ReadAllPersonalRelationship();
                if (results != null)
                {
                    foreach (var result in results)
                    {
                        PersonalRelationshipCache.AddOrUpdate(result);
                    }
                }
            }
        }

        /// <summary>
        /// Loads every professional type once. The lookup methods above then scan the cached
        /// Values.
        /// </summary>
        private void VerifyProfessionalTypeCache()
        {
            if (!ProfessionalTypeCache.Any())
            {
                ProfessionalTypeDataContract[] results =
                  _pharmacyCdmServiceFactory().ReadAllProfessionalTypes();
                if (results != null)
                {
                    foreach (ProfessionalTypeDataContract result in results)
                    {
                        ProfessionalTypeCache.AddOrUpdate(result);
                    }
                }
            }
        }

        /// <summary>
        /// Same one-time load for establishment types. A null or empty reply means the service is
        /// asked again on the next read.
        /// </summary>
        private void VerifyEstablishmentTypeCache()
        {
            if (!EstablishmentTypeCache.Any())
            {
                EstablishmentTypeDataContract[] results =
          _pharmacyCdmServiceFactory().ReadAllEstablishmentTypes();
                if (results != null)
                {
                    foreach (EstablishmentTypeDataContract result in results)
                    {
                        EstablishmentTypeCache.AddOrUpdate(result);
                    }
                }
            }
        }

        /// <summary>
        /// Same one-time load for chains, adding each returned chain to the cache.
        /// </summary>
        private void VerifyChainCache()
        {
            if (!ChainCache.Any())
            {
                ChainDataContract[] results = 
                    _pharmacyCdmServiceFactory().ReadAllChains();
                if (results != null)
                {
                    foreach (ChainDataContract result in results)
                    {
                        ChainCache.AddOrUpdate(result);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the cache from a fixed table of detected-issue codes with English and French
        /// descriptions, with no service call. Each entry gets a fresh Guid.NewGuid(), so a code's
        /// UniqueId changes from one cache instance or process to the next. Only Code is stable to
        /// look up by.
        /// </summary>
        private void VerifyDetectedIssueCache()
        {
            if (!DetectedIssueCache.Any())
            {
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "NAT",
                    Description = new StringDataContract("Insufficient authorization", "Permission insuffisante")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "VALIDAT",
                    Description = new StringDataContract("Validation issue", "Erreur de validation")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "KEY204",
                    Description = new StringDataContract("Unknown key identifier", "Numéro inconnu")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "KEY205",
                    Description = new StringDataContract("Duplicate key identifier", "Numéro en double")
                });
                // This is the one mixed-case code in the table. ReadDetectedIssusCode only finds
                // it with exactly this casing.
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "Illegal",
                    Description = new StringDataContract("Not legal", "Illégal")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "MISSMAND",
                    Description = new StringDataContract("Mandatory element missing", "Valeur obligatoire manquante")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "MISSCOND",
                    Description = new StringDataContract("Conditional element missing", "Valeur conditionnelle manquante")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "FORMAT",
                    Description = new StringDataContract("Invalid format", "Format invalide")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "LEN_RANGE",
                    Description = new StringDataContract("Length out of range", "Longueur invalide")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "LEN_SHORT",
                    Description = new StringDataContract("Length is too short", "Longueur trop courte")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "LEN_LONG",
                    Description = new StringDataContract("Length is too long", "Longueur trop longue")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "CODE_INVAL",
                    Description = new StringDataContract("Code is not valid", "Code invalide")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "CODE_DEPREC",
                    Description = new StringDataContract("Code has been deprecated", "Code plus disponible")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "NODUPS",
                    Description = new StringDataContract("Duplicate values are not permitted", "valeurs en double non permises")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "REP_RANGE",
                    Description = new StringDataContract("Repetitions out of range", "Nombre d'éléments invalide")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "MINOCCURS",
                    Description = new StringDataContract("Repetitions below minimum", "Nombre d'éléments sous le minimum")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "MAXOCCURS",
                    Description = new StringDataContract("Repetitions above maximum", "Nombre d'éléments au-dessus du maximum")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "BUS",
                    Description = new StringDataContract("Business constraint violation", "Élément erroné")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "FOOD",
                    Description = new StringDataContract("Food interaction alert", "Alerte d'interaction alimentaire")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "TPROD",
                    Description = new StringDataContract("Therapeutic product alert", "Alerte de produit thérapeutique")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DRG",
                    Description = new StringDataContract("Drug interaction alert", "Alerte d'interaction médicamenteuse")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "NHP",
                    Description = new StringDataContract("Natural health product alert", "Alerte de produit de santé naturelle")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "NONRX",
                    Description = new StringDataContract("Non-prescription interaction alert", "Alerte d'interaction avec MVL")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "OBSA",
                    Description = new StringDataContract("Observation alert", "Alerte d'observation")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "AGE",
                    Description = new StringDataContract("Age alert", "Alerte d'âge")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEHINDA",
                    Description = new StringDataContract("High dose for age alert", "Alerte de dose élevée pour l'âge")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSELINDA",
                    Description = new StringDataContract("Low dose for age alert", "Alerte de dose faible l'âge")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "COND",
                    Description = new StringDataContract("Condition alert", "Alerte de pathologie")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEHINDSA",
                    Description = new StringDataContract("High dose for height/surface area alert", "Alerte de dose élevée pour la taille/corpulence")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEHINDW",
                    Description = new StringDataContract("High dose for weight alert", "Alerte de dose élevée pour le poids")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSELINDW",
                    Description = new StringDataContract("Low dose for weight alert", "Alerte de dose faible pour le poids")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "LACT",
                    Description = new StringDataContract("Lactation alert", "Alerte d'allaitement")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "PREG",
                    Description = new StringDataContract("Pregnancy alert", "Alerte de grossesse")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "GEN",
                    Description = new StringDataContract("Genetic alert", "Alerte génétique")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "GEND",
                    Description = new StringDataContract("Gender alert", "Alerte de sexe")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "LAB",
                    Description = new StringDataContract("Lab alert", "Alerte de laboratoire")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "REACT",
                    Description = new StringDataContract("Reaction alert", "Alerte de réaction")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "ALGY",
                    Description = new StringDataContract("Allergy alert", "Alerte d'allergie")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "INT",
                    Description = new StringDataContract("Intolerance alert", "Alerte d'intolérance")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "RREACT",
                    Description = new StringDataContract("Related reaction alert", "Alerte de réaction reliée")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "RALG",
                    Description = new StringDataContract("Related allergy alert", "Alerte d'allergie reliée")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "RAR",
                    Description = new StringDataContract("Related prior reaction alert", "Alerte de réaction antérieure reliée")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "RINT",
                    Description = new StringDataContract("Related intolerance alert", "Alerte d'intolérance reliée")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "CREACT",
                    Description = new StringDataContract("Common reaction alert", "Alerte de réaction commune")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "ENDLATE",
                    Description = new StringDataContract("End too late alert", "Alerte de fin trop tard")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "STRTLATE",
                    Description = new StringDataContract("Start too late alert", "Alerte de début trop tard")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "COMPLY",
                    Description = new StringDataContract("Compliance alert", "Alerte de conformité")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DUPTHPY",
                    Description = new StringDataContract("Duplicate therapy alert", "Alerte de thérapie en double")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DUPTHPCLS",
                    Description = new StringDataContract("Duplicate therapeutic class alert", "Alerte de classe thérapeutique en double")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DUPTHPGEN",
                    Description = new StringDataContract("Duplicate generic alert", "Alerte de générique en double")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "FRAUD",
                    Description = new StringDataContract("Potential fraud", "Fraude possible")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "ABUSE",
                    Description = new StringDataContract("Commonly abused/misused alert", "Alerte d'emploi impropre/abusif")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "PLYDOC",
                    Description = new StringDataContract("Poly-orderer alert", "Alerte de différents médecins")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "PLYPHRM",
                    Description = new StringDataContract("Poly-supplier alert", "Alerte de différents pharmaciens")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSE",
                    Description = new StringDataContract("Dosage problem", "Problème de dosage")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEDUR",
                    Description = new StringDataContract("Dose-duration alert", "Alerte de durée de la dose")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEDURH",
                    Description = new StringDataContract("Dose-duration high alert", "Alerte de durée de dose élevée")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEDURHIND",
                    Description = new StringDataContract("Dose-duration high for indication alert", "Alerte de durée de dose élevée pour l'indication")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEDURL",
                    Description = new StringDataContract("Dose-duration low alert", "Alerte de durée de dose faible")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEDURLIND",
                    Description = new StringDataContract("Dose-duration low for indication alert", "Alerte de durée de dose faible pour l'indication")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEH",
                    Description = new StringDataContract("High dose alert", "Alerte de dose élevée")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEHIND",
                    Description = new StringDataContract("High dose for indication alert", "Alerte de dose élevée pour l'indication")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEIVL",
                    Description = new StringDataContract("Dose-interval alert", "Alerte d'intervalle de doses")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEIVLIND",
                    Description = new StringDataContract("Dose-interval for indication alert", "Alerte d'intervalle de doses pour l'indication")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSEL",
                    Description = new StringDataContract("Low dose alert", "Alerte de dose faible")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSELIND",
                    Description = new StringDataContract("Low dose for indication alert", "Alerte de dose faible pour l'indication")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSELINDSA",
                    Description = new StringDataContract("Low dose for height/surface area alert", "Alerte de dose faible pour taille/corpulence")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DOSECOND",
                    Description = new StringDataContract("Dosage-condition alert", "Alerte de dose pour la pathologie")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "TOOLATE",
                    Description = new StringDataContract("Refill too late alert", "Alerte de renouvellement trop tard")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "TOOSOON",
                    Description = new StringDataContract("Refill too soon alert", "Alerte de renouvellement trop tôt")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "PREVINEF",
                    Description = new StringDataContract("Previously ineffective", "Inneficace antérieurement")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "PATPREF",
                    Description = new StringDataContract("Violates stated preferences", "Ne respecte pas les préférences énoncées")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "PATPREFALT",
                    Description = new StringDataContract("Violates stated preferences, alternate available", "Ne respecte pas les préférences énoncées, alternative disponible")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "FULFIL",
                    Description = new StringDataContract("Fulfillment alert", "Alerte d'exécution")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "NOTACTN",
                    Description = new StringDataContract("No longer actionable", "Ne peut plus être activé")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "NOTEQUIV",
                    Description = new StringDataContract("Not equivalent alert", "Alerte de non-équivalence")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "NOTEQUIVTHER",
                    Description = new StringDataContract("Not therapeutically equivalent alert", "Alerte de non-équivalence thérapeutique")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "NOTEQUIVGEN",
                    Description = new StringDataContract("Not generically equivalent alert", "Alerte de non-équivalence générique")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "TIMING",
                    Description = new StringDataContract("Event timing incorrect alert", "Alerte de temps inapproprié")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "MINFREQ",
                    Description = new StringDataContract("Too soon within frequency", "Trop tôt dans la fréquence")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "INTERVAL",
                    Description = new StringDataContract("Outside requested time", "Au-delà du temps requis")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "ALLDONE",
                    Description = new StringDataContract("Already performed", "Déjà envoyé")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "HELD",
                    Description = new StringDataContract("Held/suspended alert", "Alerte de retenu/suspendu")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "NOTFND",
                    Description = new StringDataContract("No data found.", "Aucune donnée trouvée.")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "DISSENT",
                    Description = new StringDataContract("This user refuses to participate.", "Cet usager refuse de participer.")
                });
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "NOPART",
                    Description = new StringDataContract("This user takes no part in the pilot project", "Cet usager ne participe pas au pilote")
                });
                // VALID and VALIDAT carry the same description text. ReadDetectedIssusCode tells
                // them apart only by Code.
                DetectedIssueCache.AddOrUpdate(new DetectedIssueDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Code = "VALID",
                    Description = new StringDataContract("Validation issue", "Erreur de validation")
                });
            }
        }

        /// <summary>
        /// Wraps each list item as a management contract that reuses the item's UniqueId and keeps
        /// the item itself as IssueReason. An issue-management entry and its source list item
        /// therefore share one id.
        /// </summary>
        private void VerifyDetectedIssueManagementCache(EnumCanadaProvince province)
        {
            if (DetectedIssueManagementCache.Any())
            {
                return;
            }
            // When the service reply is null, ReadListItems returns an empty array, so the loop
            // adds nothing and the next call reads the list again.
            var existingDetectedIssuesManagementCodes = 
                ReadListItems(StandardList.InternalProductNotificationIssueReason, province);
            foreach (var issuesManagementCodes in existingDetectedIssuesManagementCodes)
            {
                var issuesManagementCodeItem = new DetectedIssueManagementDataContract
                {
                    UniqueId = issuesManagementCodes.UniqueId,
                    IssueReason = issuesManagementCodes
                };
                DetectedIssueManagementCache.AddOrUpdate(issuesManagementCodeItem);
            }
        }

        /// <summary>
        /// Province-dependent lists follow one pattern: return when the cache is filled, otherwise
        /// read the standard list for the given province and hand the whole result to
        /// AssignCollection.
        /// </summary>
        private void VerifyUpdateReasonCache(EnumCanadaProvince province)
        {
            if (UpdateReasonCache.Any())
            {
                return;
            }
            var existingListItems =
                ReadListItems(StandardList.PatientClinicalProblemsUpdateReasonType, province);
            // ReadListItems only replaces a null reply with an empty array, so this check catches
            // a reply whose Items is null. An empty list passes the check and is assigned, which
            // still leaves the cache with no entries.
            if (existingListItems != null)
            {
                UpdateReasonCache.AssignCollection(existingListItems);
            }
        }

        /// <summary>
        /// Reads the severity list for the given province only while the cache is empty.
        /// </summary>
        private void VerifySeverityCache(EnumCanadaProvince province)
        {
            if (SeverityCache.Any())
            {
                return;
            }
            var existingListItems =
                ReadListItems(StandardList.PatientClinicalProblemsSeverityType, province);
            if (existingListItems != null)
            {
                SeverityCache.AssignCollection(existingListItems);
            }
        }

        /// <summary>
        /// Reads the refusal reason list for the given province only while the cache is empty.
        /// </summary>
        private void VerifyRefusalReasonsCache(EnumCanadaProvince province)
        {
            if (RefusalReasonsCache.Any())
            {
                return;
            }
            var existingListItems =
                ReadListItems(StandardList.RefusalReason, province);
            if (existingListItems != null)
            {
                RefusalReasonsCache.AssignCollection(existingListItems);
            }
        }

        /// <summary>
        /// Builds one merged list from several ReadList round trips. A first load makes four calls,
        /// or six outside Ontario when the allergy read comes back null. The result serves every
        /// discontinuation-reason read, and the callers filter it by StandardList.
        /// </summary>
        private void VerifyDiscontinuationReasonCache(EnumCanadaProvince province)
        {
            if (DiscontinuationReasonsCache.Any())
            {
                return;
            }

            // A null here can only come from a reply whose Items is null, since ReadListItems
            // turns a null reply into an empty array.
            var allergyDiscontinuationReason =
                ReadListItems(StandardList.AllergyDiscontinuationReason, province);
            var intoleranceDiscontinuationReason =
                ReadListItems(StandardList.IntoleranceDiscontinuationReason, province);
            IEnumerable<ListItemDataContract> existingListItems;
            // Ontario merges prescription discontinuation reasons with allergy and intolerance reasons.
            // Every other province merges allergy, intolerance and order discontinuation reasons
            // instead. Both paths then add the reconciliation reasons, so the two provinces'
            // merged lists differ only in prescription versus order reasons.
            if (province == EnumCanadaProvince.Ontario)
            {
                // Ontario starts the merge from StandardDiscontinuationReasons. Union is deferred,
                // so the merge runs when Any and AssignCollection enumerate it at the end.
                // Enumerating twice repeats only the in-memory union, not the service calls,
                // because every source has already been read.
                existingListItems =
                    ReadListItems(StandardList.StandardDiscontinuationReasons, province);
                if (allergyDiscontinuationReason != null)
                {
                    // Union also drops duplicates under the default equality of
                    // ListItemDataContract, both within a list and across the merged lists.
                    existingListItems = existingListItems.Union(allergyDiscontinuationReason);
                }
                if (intoleranceDiscontinuationReason != null)
                {
                    existingListItems = existingListItems.Union(intoleranceDiscontinuationReason);
                }
            }
            else
            {
                // Outside Ontario, a null allergy result triggers one more read of both the allergy and
                // the intolerance lists. If that second read also comes back null, ToArray throws
                // ArgumentNullException.
                if (allergyDiscontinuationReason == null)
                {
                    existingListItems =
                        ReadListItems(StandardList.AllergyDiscontinuationReason, province).ToArray();
                    intoleranceDiscontinuationReason =
                        ReadListItems(StandardList.IntoleranceDiscontinuationReason, province).ToArray();
                }
                else
                {
                    // When the first allergy read is non-null, it seeds the merge directly and no
                    // second read is made.
                    existingListItems = allergyDiscontinuationReason;
                }
                // Order discontinuation reasons are only merged outside Ontario.
                var orderDiscontinuationReason =
                    ReadListItems(StandardList.OrderDiscontinuationReason, province).ToArray();

                // At this point intoleranceDiscontinuationReason is either the first read or the
                // re-read array from the null-allergy branch.
                if (intoleranceDiscontinuationReason != null)
                {
                    existingListItems = existingListItems.Union(intoleranceDiscontinuationReason);
                }
                // The order reasons array is merged without a null check. ToArray has already run
                // on it above.
                existingListItems = existingListItems.Union(orderDiscontinuationReason);
            }

            // Reconciliation reasons are read and merged on both province paths, after the
            // province-specific lists.
            var discontinuationReasonOfReconciliation = 
                ReadListItems(StandardList.DiscontinuationReasonOfReconciliation, province).ToArray();
            existingListItems = existingListItems.Union(discontinuationReasonOfReconciliation);

            // An empty merge leaves the cache unassigned, so the next discontinuation read repeats
            // every ReadList call.
            if (existingListItems.Any())
            {
                DiscontinuationReasonsCache.AssignCollection(existingListItems);
            }
        }

        /// <summary>
        /// Reads the Certainty standard list for the given province while the cache is empty.
        /// </summary>
        private void VerifyCertaintyCache(EnumCanadaProvince province)
        {
            if (CertaintyCache.Any())
            {
                return;
            }
            var existingListItems =
                ReadListItems(StandardList.Certainty, province);
            if (existingListItems != null)
            {
                CertaintyCache.AssignCollection(existingListItems);
            }
        }
        /// <summary>
        /// Reads the AdministrationRoute standard list for the given province while the cache is
        /// empty.
        /// </summary>
        private void VerifyRouteCodeCache(EnumCanadaProvince province)
        {
            if (RouteCodeCache.Any())
            {
                return;
            }
            var existingListItems =
                ReadListItems(StandardList.AdministrationRoute, province);
            if (existingListItems != null)
            {
                RouteCodeCache.AssignCollection(existingListItems);
            }
        }
        /// <summary>
        /// Reads the AllergyValidatedByCode standard list into the professional service cache for
        /// the given province.
        /// </summary>
        private void VerifyPatientProfessionalServiceCache(EnumCanadaProvince province)
        {
            if (PatientProfessionalServiceCache.Any())
            {
                return;
            }
            var existingListItems =
                                ReadListItems(StandardList.AllergyValidatedByCode, province);
            if (existingListItems != null)
            {
                PatientProfessionalServiceCache.AssignCollection(existingListItems);
            }
        }

        /// <summary>
        /// Builds a one-list ReadList request for the given province. A null reply becomes an empty
        /// array, but a reply with null Items is passed through as null, which is why callers still
        /// test for null. Each call reaches the service, and caching is left to the Verify methods.
        /// </summary>
        private IEnumerable<ListItemDataContract> ReadListItems(StandardList standardList, EnumCanadaProvince province)
        {
            var argument = new ReadListArgumentDataContract
            {
                StandardLists = new[] { standardList },
                Province = province
            };
            var results =
                    _pharmacyCdmServiceFactory().ReadList(argument);
            return results == null ? new ListItemDataContract[0] : results.Items;
        }
        #endregion

        #region CareObject
        /// <summary>
        /// Ingredients are not cached: each call goes to the service. A null argument returns null
        /// without a service call.
        /// </summary>
        public IngredientDataContract ReadIngredient(DataContractBase ingredient)
        {
            if (ingredient == null)
            {
                return null;
            }
            return _pharmacyCdmServiceFactory().ReadIngredient(ingredient.UniqueId);
        }

        /// <summary>
        /// Same uncached pattern as ReadIngredient. A null argument returns null and no service
        /// call is made.
        /// </summary>
        public MedicalConditionDataContract ReadMedicalCondition(DataContractBase medicalCondition)
        {
            if (medicalCondition == null)
            {
                return null;
            }
            return _pharmacyCdmServiceFactory().ReadMedicalCondition(medicalCondition.UniqueId);
        }
        #endregion


        #region ReactionCode
        /// <summary>
        /// Returns reaction codes ordered by Sequence, then by Text.Current. Example: entries (2,
        /// Rash), (1, Hives), (1, Cough) come out as Cough, Hives, Rash. The string comparison is
        /// the default culture-sensitive one, and the Select(item =&gt; item) passes items through
        /// unchanged.
        /// </summary>
        public ListItemDataContract[] ReadAllReactionCode()
        {

            VerifyAllergyReactionCodeCache(_applicationContext.ActiveProvince);
            return
                ReactionCodeCache.List.Select(item => item)
                    .OrderBy(item => item.Sequence)
                    .ThenBy(item => item.Text.Current).
                    ToArray();
        }

        /// <summary>
        /// Loads the ReactionCodeCodeSystem list for the given province into the reaction code
        /// cache while it is empty.
        /// </summary>
        private void VerifyAllergyReactionCodeCache(EnumCanadaProvince province)
        {
            if (ReactionCodeCache.Any())
            {
                return;
            }
            var existingListItems =
                                ReadListItems(StandardList.ReactionCodeCodeSystem, province);
            if (existingListItems != null)
            {
                ReactionCodeCache.AssignCollection(existingListItems);
            }
        }
        #endregion

        #region Sign Off List

        /// <summary>
        /// Sorts by DisplayIndex on every read. OrderBy is stable, so items with equal DisplayIndex
        /// keep the order they have in the cache.
        /// </summary>
        public SignOffListItemDataContract[] ReadAllSignOffListItem()
        {
            VerifySignOffListItemCache();
            return
                SignOffListItemCache.List.Select(item => item)
                    .OrderBy(item => item.DisplayIndex)
                    .ToArray();
        }

        /// <summary>
        /// Fills the sign-off cache from the built-in HardcodedCollections.SignOffListItems instead
        /// of the service, assigning the whole collection at once.
        /// </summary>
        private void VerifySignOffListItemCache()
        {
            if (SignOffListItemCache != null && SignOffListItemCache.Any())
            {
                return;
            }
            SignOffListItemCache.AssignCollection(HardcodedCollections.SignOffListItems);
        }
        #endregion

        #region Third Party List

        /// <summary>
        /// Loads third parties once and returns them unwrapped into a new array.
        /// </summary>
        public ThirdPartyDataContract[] ReadAllThirdParties()
        {
            VerifyThirdPartyCache();
            return
                ThirdPartyCache.Values.Select(item => item.Item).ToArray();
        }

        /// <summary>
        /// Same one-time dictionary load as the other service-backed caches. A null reply adds
        /// nothing.
        /// </summary>
        private void VerifyThirdPartyCache()
        {
            if (!ThirdPartyCache.Any())
            {
                ThirdPartyDataContract[] results =
                  _pharmacyCdmServiceFactory().ReadAllThirdParties();
                if (results != null)
                {
                    foreach (ThirdPartyDataContract result in results)
                    {
                        ThirdPartyCache.AddOrUpdate(result);
                    }
                }
            }
        }
        #endregion


        #region Dispensing Option
        /// <summary>
        /// Dispensing options are loaded once, not per province, and returned as a copy of the
        /// cached list.
        /// </summary>
        public DispensingOptionDataContract[] ReadAllDispensingOptions()
        {
            VerifyDispensingOptionCache();
            return DispensingOptionCache.List.ToArray();
        }

        /// <summary>
        /// Scans all options for the given UniqueId and returns null when it is absent.
        /// dispensingOption must not be null, because its UniqueId is read for each option
        /// compared.
        /// </summary>
        public DispensingOptionDataContract ReadDispensingOption(DataContractBase dispensingOption)
        {
            return ReadAllDispensingOptions().FirstOrDefault(d => d.UniqueId == dispensingOption.UniqueId);
        }

        /// <summary>
        /// Assigns the service's dispensing options as a whole collection. A null reply leaves the
        /// cache empty, so the service is asked again on the next read.
        /// </summary>
        private void VerifyDispensingOptionCache()
        {
            if (DispensingOptionCache.Any())
            {
                return;
            }
            var existingDispensingOptions = _pharmacyCdmServiceFactory().ReadAllDispensingOption();
            if (existingDispensingOptions != null)
            {
                DispensingOptionCache.AssignCollection(existingDispensingOptions);
            }
        }
        #endregion


        #region Province
        /// <summary>
        /// Finds a province by id after loading the cache, or returns null. Each call builds a
        /// fresh array of all provinces before scanning it.
        /// </summary>
        public ProvinceDataContract ReadProvince(Guid provinceUniqueId)
        {
            return ReadAllProvinces().FirstOrDefault(p => p.UniqueId == provinceUniqueId);
        }

        /// <summary>
        /// Fills the province cache on first use and returns every cached province.
        /// </summary>
        public ProvinceDataContract[] ReadAllProvinces()
        {
            VerifyProvinceCache();

            return this.ProvinceCache.Values.Select(item => item.Item).ToArray();
        }

        /// <summary>
        /// Loads every province from the service once, adding each with AddOrUpdate. The active
        /// province plays no part here.
        /// </summary>
        private void VerifyProvinceCache()
        {
            if (!this.ProvinceCache.Any())
            {
                var results = this._pharmacyCdmServiceFactory().ReadAllProvince();
                if (results != null)
                {
                    foreach (var result in results)
                    {
                        this.ProvinceCache.AddOrUpdate(result);
                    }
                }
            }
        }
        #endregion

        #region DispenseReversalReason
        /// <summary>
        /// Loads the reversal reasons for the active province if needed, then returns the first
        /// with the given id, or null.
        /// </summary>
        public ListItemDataContract ReadDispenseReversalReason(Guid dispenseReversalReasonUniqueId)
        {
            VerifyUpdateDispenseReversalReasonCache(_applicationContext.ActiveProvince);
            return DispenseReversalReasonCache.List.FirstOrDefault(item => item.UniqueId == dispenseReversalReasonUniqueId);
        }

        /// <summary>
        /// Returns all reversal reasons of the province active at first load as a new array.
        /// </summary>
        public ListItemDataContract[] ReadAllDispenseReversalReason()
        {
            VerifyUpdateDispenseReversalReasonCache(_applicationContext.ActiveProvince);
            return DispenseReversalReasonCache.List.ToArray();
        }

        /// <summary>
        /// Reads the DispenseReversalReason standard list for the given province only while the
        /// cache is empty.
        /// </summary>
        private void VerifyUpdateDispenseReversalReasonCache(EnumCanadaProvince province)
        {
            if (DispenseReversalReasonCache.Any())
            {
                return;
            }
            var existingListItems = ReadListItems(StandardList.DispenseReversalReason, province);
            if (existingListItems != null)
            {
                DispenseReversalReasonCache.AssignCollection(existingListItems);
            }
        }
        #endregion
    }
}
