/*
 * Forwards search and update requests to the ICdmService client held in _client, with one wrapper
 * per operation, each gated by the shared _userContextSensitive flag. The wrappers follow the same
 * order. They return an empty result when the user context is inactive, call
 * ServiceRepair.AutoRepair with the client and _container, wrap the argument in a Request under
 * DataContract, and run it through ServiceRepair.Execute. Then, except in SetDefaultImage, they
 * check the flag again before unwrapping the reply. Search wrappers return the aggregate result
 * contract from the reply, update wrappers return only the UniqueId of the contract sent back, and
 * SetDefaultImage returns nothing. The _client and _container fields are shared with the rest of
 * the partial class.
 */
#region Namespaces

using System;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;
using Unity;

#endregion

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient
    {
        /// <summary>
        /// Search wrapper whose shape repeats in every Search method below, so a change to the
        /// gating or repair steps has to be made in each of them to keep them consistent.
        /// </summary>
        public AggregateSearchResultDataContract<PricingPolicyDataContract> SearchPricingPolicies(PricingPolicySearchCriteriaDataContract request)
        {
            // Gate before any service work: with an inactive user context no request is built and
            // the caller gets null, the same value it gets when the context lapses during the
            // call.
            if (!_userContextSensitive.IsActive)
                return null;

            // AutoRepair runs before Execute on every call and takes _client by ref, so it is able
            // to replace the shared client instance before the request goes out.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            // Arguments are evaluated left to right, so the delegate _client.SearchPricingPolicies
            // binds to whatever instance _client holds after AutoRepair; if Execute reassigns
            // _client through its ref parameter, the delegate it already received still targets
            // the earlier instance.
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchPricingPolicies,
               new Request<PricingPolicySearchCriteriaDataContract>
               {
                   DataContract = request
               });

            // Second check of the flag: if the context became inactive while the call was in
            // flight, the reply is dropped and null returned, so this method hands back no data
            // fetched for a context that has since ended.
            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Same gate, repair, execute and re-check sequence as SearchPricingPolicies; only the
        /// criteria and result contract types and the bound service method differ.
        /// </summary>
        public AggregateSearchResultDataContract<ProductSearchResultDataContract> SearchProductGeneric(ProductSearchGenericCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchProductGeneric,
               new Request<ProductSearchGenericCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// The request is placed in the envelope as received, with no null check, so the outcome of
        /// a null criteria object is decided by Execute and the service.
        /// </summary>
        public AggregateSearchResultDataContract<CdmProductSearchResultDataContract> SearchProducts(CdmProductSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchProducts,
               new Request<CdmProductSearchCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Province search; a null return here means either an inactive context before the call or
        /// one that lapsed during it, and the caller cannot tell which.
        /// </summary>
        public AggregateSearchResultDataContract<ProvinceDataContract> SearchProvince(ProvinceSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchProvince,
               new Request<ProvinceSearchCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Sig search, built exactly like the wrappers above.
        /// </summary>
        public AggregateSearchResultDataContract<SigDataContract> SearchSigs(SigSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchSigs,
               new Request<SigSearchCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Special consideration search; the reply's DataContract is returned directly, so the
        /// caller receives the service's aggregate object itself.
        /// </summary>
        public AggregateSearchResultDataContract<SpecialConsiderationDataContract> SearchSpecialConsiderations(SpecialConsiderationSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchSpecialConsiderations,
               new Request<SpecialConsiderationSearchCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Special program type search following the shared gate, repair, execute and re-check
        /// order.
        /// </summary>
        public AggregateSearchResultDataContract<SpecialProgramTypeDataContract> SearchSpecialProgramTypes(SpecialProgramTypeSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchSpecialProgramTypes,
               new Request<SpecialProgramTypeSearchCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Special program search, kept separate from the type search above because each binds a
        /// different service method and result type.
        /// </summary>
        public AggregateSearchResultDataContract<SpecialProgramDataContract> SearchSpecialPrograms(SpecialProgramSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchSpecialPrograms,
               new Request<SpecialProgramSearchCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Supplier search with the same gating as its neighbours.
        /// </summary>
        public AggregateSearchResultDataContract<SupplierDataContract> SearchSuppliers(SupplierSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchSuppliers,
               new Request<SupplierSearchCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Task progression search; like every search here, paging or filtering lives in the
        /// criteria contract and is passed through untouched.
        /// </summary>
        public AggregateSearchResultDataContract<TaskProgressionDataContract> SearchTaskProgression(TaskProgressionSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchTaskProgression,
               new Request<TaskProgressionSearchCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Third party search following the shared pattern.
        /// </summary>
        public AggregateSearchResultDataContract<ThirdPartyDataContract> SearchThirdParties(ThirdPartySearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchThirdParties,
               new Request<ThirdPartySearchCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Warning code search, the last of the search wrappers before the update operations.
        /// </summary>
        public AggregateSearchResultDataContract<WarningCodeDataContract> SearchWarningCodes(WarningCodeSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SearchWarningCodes,
               new Request<WarningCodeSearchCriteriaDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract : null;
        }

        /// <summary>
        /// Update with no result: the Guid is wrapped in a bare DataContractBase with only UniqueId
        /// set, and the reply from Execute is discarded.
        /// </summary>
        public void SetDefaultImage(Guid uniqueId)
        {
            // With an inactive context the method returns silently, so a caller cannot tell a
            // skipped call from a completed one.
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            // Unlike the other wrappers in this class, this call passes false as an extra argument
            // to Execute; what that argument switches is decided inside ServiceRepair.
            ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.SetDefaultImage,
               new Request<DataContractBase>
               {
                   DataContract = new DataContractBase
                   {
                       UniqueId = uniqueId
                   }
               }, false);
        }

        /// <summary>
        /// Update wrapper; every Update method below sends the whole contract and returns
        /// msg.DataContract.UniqueId, the identifier on the contract the service sends back rather
        /// than the one on request.
        /// </summary>
        public Guid UpdateAdjudicatorConfiguration(AdjudicatorConfigurationDataContract request)
        {
            // An inactive context yields default(Guid) without contacting the service or running
            // AutoRepair.
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.UpdateAdjudicatorConfiguration,
               new Request<AdjudicatorConfigurationDataContract>
               {
                   DataContract = request
               });

            // Re-checking after Execute means an identifier the service has already returned is
            // dropped if the context lapsed during the call; nothing here reverses the update that
            // was sent.
            return _userContextSensitive.IsActive ? msg.DataContract.UniqueId : default(Guid);
        }

        /// <summary>
        /// Administration route update following the same shape as UpdateAdjudicatorConfiguration.
        /// </summary>
        public Guid UpdateAdministrationRoute(AdministrationRouteDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.UpdateAdministrationRoute,
               new Request<AdministrationRouteDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract.UniqueId : default(Guid);
        }

        /// <summary>
        /// Allergen type detail update; only the returned identifier reaches the caller, so other
        /// fields the service may have changed need a separate read.
        /// </summary>
        public Guid UpdateAllergenTypeDetail(AllergenTypeDetailDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.UpdateAllergenTypeDetail,
               new Request<AllergenTypeDetailDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract.UniqueId : default(Guid);
        }

        /// <summary>
        /// Application node update, identical in flow to the update wrappers around it.
        /// </summary>
        public Guid UpdateApplicationNode(ApplicationNodeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.UpdateApplicationNode,
               new Request<ApplicationNodeDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract.UniqueId : default(Guid);
        }

        /// <summary>
        /// Application user update; the request contract goes out as given and the caller gets back
        /// the UniqueId from the service's copy.
        /// </summary>
        public Guid UpdateApplicationUser(ApplicationUserDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.UpdateApplicationUser,
               new Request<ApplicationUserDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract.UniqueId : default(Guid);
        }

        /// <summary>
        /// Appointment type update following the shared update sequence.
        /// </summary>
        public Guid UpdateAppointmentType(AppointmentTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.UpdateAppointmentType,
               new Request<AppointmentTypeDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract.UniqueId : default(Guid);
        }

        /// <summary>
        /// Card update, the last wrapper in this class, with the same gate, repair, execute,
        /// re-check and UniqueId extraction as the other updates.
        /// </summary>
        public Guid UpdateCard(CardDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            var msg = ServiceRepair<ICdmService>.Execute(ref _client, _container,
               _client.UpdateCard,
               new Request<CardDataContract>
               {
                   DataContract = request
               });

            return _userContextSensitive.IsActive ? msg.DataContract.UniqueId : default(Guid);
        }
    }
}
