/*
 * Forwards reset and search calls to a remote ICdmService. Each method follows the same sequence:
 * it checks that the user context is active, calls AutoRepair on the shared _client, and passes a
 * Request wrapper plus the bound client operation to ServiceRepair.Execute. Methods that return
 * something check the context a second time after the call and return the response's DataContract,
 * or null or Guid.Empty when the context is inactive. _client is passed by ref to both helpers, so
 * the instance used by later calls can change after any call. Any change to one method usually has
 * to be copied to the others, because the class holds no shared helper for this sequence.
 */
#region Area
#region Using Directive
using System;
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
#endregion 
namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region Inherited Functions
        /// <summary>
        /// Sends the id inside a bare DataContractBase and returns the UniqueId read from the
        /// response's contract, not the argument it was given.
        /// </summary>
        public System.Guid ResetToDefaultSig(Guid uniqueId)
        {
            // True because the caller reads the response. The fire-and-forget reset below passes
            // false.
            const bool isSync = true;
            // An inactive user context skips the service entirely. Guid.Empty is the only sign
            // that no call was made.
            if (!_userContextSensitive.IsActive) return Guid.Empty;
            // Must stay a separate statement before Execute. The this._client.ResetToDefaultSig
            // delegate in the next statement is bound to whatever instance _client holds when the
            // argument list is evaluated, which is after AutoRepair may have swapped it through
            // the ref parameter.
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            // The id goes out wrapped as Request<DataContractBase>, and the result is read from
            // the returned wrapper's DataContract.
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.ResetToDefaultSig, new Request<DataContractBase>()
            {
                DataContract = new DataContractBase() { UniqueId = uniqueId }
            }, isSync);
            
            // The context can turn inactive while the call is in progress. In that case the
            // server's answer is dropped and Guid.Empty is returned, as if no call had been made.
            if (!_userContextSensitive.IsActive) return Guid.Empty;
            return service.DataContract.UniqueId;
        }
        /// <summary>
        /// Returns nothing, so a caller cannot tell whether the reset ran or was skipped because
        /// the context was inactive.
        /// </summary>
        public void ResetTwoFactorAuthApplicationUser(Guid uniqueId)
        {
            // False because the response is never read here.
            const bool isSync = false;
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            // The return value of Execute is ignored. For that reason there is no second context
            // check after this call, unlike the methods that return a result.
            ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.ResetTwoFactorAuthApplicationUser, new Request<DataContractBase>()
            {
                DataContract = new DataContractBase() { UniqueId = uniqueId }
            }, isSync);
        }
        /// <summary>
        /// Passes the caller's criteria object into the request unchanged, without copying or
        /// validating it, so a null request is forwarded as a null DataContract.
        /// </summary>
        public AggregateSearchResultDataContract<AdministrationRouteDataContract> SearchAdministrationRoutes(AdministrationRouteSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            // A null return can mean either an inactive context or a null DataContract in the
            // response, so callers cannot tell the two apart.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchAdministrationRoutes, new Request<AdministrationRouteSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            // Discards a result that arrived after the context became inactive, so results are
            // never handed back to a context that is no longer active.
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// Same sequence as SearchAdministrationRoutes. Only the criteria type, the result element
        /// type and the bound service operation differ.
        /// </summary>
        public AggregateSearchResultDataContract<AllergenDataContract> SearchAllergens(AllergenSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchAllergens, new Request<AllergenSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            // Same late context check as the other searches, which hides results that arrive after
            // the context becomes inactive.
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// Forwards classification criteria unchanged and returns the aggregate result from the
        /// service.
        /// </summary>
        public AggregateSearchResultDataContract<ClassificationDataContract> SearchClassifications(ClassificationSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchClassifications, new Request<ClassificationSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// Uses a singular method name while most search methods here use plurals. Callers must use
        /// the name exactly as declared in ICdmServiceSimpleClient.
        /// </summary>
        public AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract> SearchClinicalServiceSubType(ClinicalServiceSubTypeSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchClinicalServiceSubType, new Request<ClinicalServiceSubTypeSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// Forwards the criteria unchanged. Returns null when the context is inactive before or
        /// after the call.
        /// </summary>
        public AggregateSearchResultDataContract<CommunicationResponseCodeDataContract> SearchCommunicationResponseCode(CommunicationResponseCodeSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchCommunicationResponseCode, new Request<CommunicationResponseCodeSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// Same guard, repair and execute sequence as the other searches in this file.
        /// </summary>
        public AggregateSearchResultDataContract<CompoundRecipeDataContract> SearchCompoundRecipe(CompoundRecipeSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchCompoundRecipe, new Request<CompoundRecipeSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// The parameter type SearchEstablishmentThirdPartDataContract does not follow the
        /// ...SearchCriteriaDataContract naming used by the other searches. The Request type
        /// argument must match it for the Execute call to compile.
        /// </summary>
        public AggregateSearchResultDataContract<EstablishmentThirdPartyDataContract> SearchEstablishmentThirdParties(SearchEstablishmentThirdPartDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchEstablishmentThirdParties, new Request<SearchEstablishmentThirdPartDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// Forwards establishment criteria and returns the aggregate result unchanged.
        /// </summary>
        public AggregateSearchResultDataContract<EstablishmentDataContract> SearchEstablishments(EstablishmentSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchEstablishments, new Request<EstablishmentSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }
        /// <summary>
        /// Same pattern as the other searches: guard, repair, execute, guard again, then return the
        /// response's DataContract.
        /// </summary>
        public AggregateSearchResultDataContract<FormDataContract> SearchForms(FormSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchForms, new Request<FormSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// Returns whatever aggregate the service sends back. No filtering or mapping happens on
        /// this side.
        /// </summary>
        public AggregateSearchResultDataContract<HealthProfessionalDataContract> SearchHealthProfessionals(HealthProfessionalSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchHealthProfessionals, new Request<HealthProfessionalSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// Forwards ingredient criteria unchanged through the shared repair and execute path.
        /// </summary>
        public AggregateSearchResultDataContract<IngredientDataContract> SearchIngredients(IngredientSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchIngredients, new Request<IngredientSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// The search result type ListItemDataContract is generic over list items. The criteria
        /// object decides which items the service returns.
        /// </summary>
        public AggregateSearchResultDataContract<ListItemDataContract> SearchListItem(ListItemSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchListItem, new Request<ListItemSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
            
        }

        /// <summary>
        /// Same guard, repair and execute sequence as the other search methods.
        /// </summary>
        public AggregateSearchResultDataContract<ManufacturerDataContract> SearchManufacturers(ManufacturerSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchManufacturers, new Request<ManufacturerSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }


        /// <summary>
        /// Forwards medical-condition criteria unchanged and returns the aggregate result.
        /// </summary>
        public AggregateSearchResultDataContract<MedicalConditionDataContract> SearchMedicalConditions(MedicalConditionSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchMedicalConditions, new Request<MedicalConditionSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }
        
        /// <summary>
        /// Takes the same CdmPackSearchCriteriaDataContract as SearchPacks. It differs only in
        /// calling the service's SearchPackLevel operation and returning
        /// CdmPackLevelSearchResultDataContract items.
        /// </summary>
        public AggregateSearchResultDataContract<CdmPackLevelSearchResultDataContract> SearchPackLevel(CdmPackSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchPackLevel, new Request<CdmPackSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }

        /// <summary>
        /// Shares its criteria type with SearchPackLevel, so one criteria object can be sent to
        /// either method. The bound operation decides which result shape comes back.
        /// </summary>
        public AggregateSearchResultDataContract<CdmPackSearchResultDataContract> SearchPacks(CdmPackSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchPacks, new Request<CdmPackSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }
        
        /// <summary>
        /// Same pattern as the other searches. The second IsActive check after Execute is what
        /// keeps a late result from being returned once the user context has ended.
        /// </summary>
        public AggregateSearchResultDataContract<ParameterDataContract> SearchParameters(ParameterSearchCriteriaDataContract request)
        {
            const bool isSync = true;
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, _container, false);
            var service = ServiceRepair<ICdmService>.Execute(ref this._client, this._container, this._client.SearchParameters, new Request<ParameterSearchCriteriaDataContract>()
            {
                DataContract = request
            }, isSync);
            
            // Same late check as every other result-returning method. It returns null instead of a
            // result that arrived after the context became inactive.
            if (!_userContextSensitive.IsActive) return null;
            return service.DataContract;
        }
        #endregion
    }
}
