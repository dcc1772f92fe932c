/*
 * Forwards reads, resets and searches for third parties, thumbnails, inventory packs, users,
 * warning codes, workstations, compound recipes, lab tests, cards, catalogs and classifications to
 * a remote pharmacy CDM service. Each method returns early when the user context is inactive, lets
 * ServiceRepair.AutoRepair work on the shared _client, and sends a Request wrapper through
 * ServiceRepair.Execute. All but the void ResetAllInventories then check the context again before
 * handing back the response's DataContract. The methods share _client, _container and
 * _userContextSensitive, and _client is passed by reference so either helper can swap the instance
 * the class keeps using. Methods taking one Guid mostly wrap it in a DataContractBase; the rest
 * pass their argument through as the request body.
 */
namespace Infrastructure.Proxy
{
    using System;
    using System.Collections.Generic;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.Interface;
    using Unity;
    using Infrastructure.Common.Service;
    using Infrastructure.Common.Context;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Search;

    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Reads one third party by key. The Guid goes into the UniqueId of a new DataContractBase,
        /// the shape every single-Guid method here uses except ReadWorkStationTenant.
        /// </summary>
        public ThirdPartyDataContract ReadThirdParty(System.Guid uniqueId)
        {
            // An inactive user context short-circuits before AutoRepair and before any remote
            // call, so nothing is sent and the caller gets null.
            if (!_userContextSensitive.IsActive)
                return null;
    
            // AutoRepair must run before the delegate below is built. C# binds the method group
            // _client.ReadThirdParty to whatever object _client holds when that argument is
            // evaluated, so any instance AutoRepair stores through the ref is the one the call
            // goes to. Swapping these steps would bind the delegate to the earlier instance.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            // Execute gets _client by ref alongside the already bound delegate. The final true is
            // passed by every method in this file that returns data, while the void
            // ResetAllInventories passes false.
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadThirdParty,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                },
                true);
    
            // The context is checked again after the round trip. If it became inactive while the
            // call was running, the response is dropped and null is returned, so data fetched for
            // an ended context is not handed out.
            if (!_userContextSensitive.IsActive)
                return null;

            // Only the DataContract payload of the response wrapper reaches the caller; the
            // wrapper itself stays inside this method.
            return retVal.DataContract;

        }

        /// <summary>
        /// The StandardThirdParty value is sent as-is as the request body rather than wrapped in a
        /// DataContractBase; a null argument is forwarded, not rejected here.
        /// </summary>
        public ThirdPartyDataContract ReadThirdPartyByStandardType(StandardThirdParty request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadThirdPartyByStandardType,
                new Request<StandardThirdParty>
                {
                    DataContract = request
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Same Guid wrapping and double context check as ReadThirdParty, but routed to the
        /// service's ReadThirdPartyFromCard operation, which decides how the key is interpreted.
        /// </summary>
        public ThirdPartyDataContract ReadThirdPartyFromCard(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadThirdPartyFromCard,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// The caller's supplier request becomes the request body unchanged, so any validation of
        /// its contents is left to the service.
        /// </summary>
        public ThirdPartySupplierDataContract ReadThirdPartySupplier(ReadThirdPartySupplierDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadThirdPartySupplier,
                new Request<ReadThirdPartySupplierDataContract>
                {
                    DataContract = request
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Returns the ImageDataContract from the service, or null when the context is inactive at
        /// either check.
        /// </summary>
        public ImageDataContract ReadThumbnail(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadThumbnail,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Takes no input, yet still sends a Request carrying a freshly built EmptyDataContract so
        /// the call has the same wrapper shape as the others. An inactive context yields null
        /// rather than an empty list, so callers must handle both.
        /// </summary>
        public List<Guid> ReadUnmanagedInventoryPacks()
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadUnmanagedInventoryPacks,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// The returned sequence is the response's DataContract passed straight through, with no
        /// ToList or copy made here.
        /// </summary>
        public IEnumerable<ApplicationUserDataContract> ReadUsersWithAccess(ReadUsersWithAccessDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadUsersWithAccess,
                new Request<ReadUsersWithAccessDataContract>
                {
                    DataContract = request
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Warning codes are looked up by key through the same DataContractBase wrapping; null
        /// comes back when the context is inactive before or after the call.
        /// </summary>
        public WarningCodeDataContract ReadWarningCode(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadWarningCode,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Mirrors ReadWarningCode but targets the workstation operation and returns a
        /// WorkStationDataContract.
        /// </summary>
        public WorkStationDataContract ReadWorkStation(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadWorkStation,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Unlike the other Guid-taking methods, the Guid goes straight into Request&lt;Guid&gt;
        /// instead of a DataContractBase, so the service operation receives the bare value.
        /// </summary>
        public TenantDataContract ReadWorkStationTenant(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ReadWorkStationTenant,
                new Request<Guid>
                {
                    DataContract = request
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// The only void method here: it returns at once when the context is inactive and otherwise
        /// sends the request without a second context check, since there is no result to discard.
        /// </summary>
        public void ResetAllInventories(ResetAllInventoriesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            // The value Execute returns is ignored, and false is passed as the last argument,
            // unlike every data-returning method in this file.
            ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ResetAllInventories,
                new Request<ResetAllInventoriesDataContract>
                {
                    DataContract = request
                },
                false);
    
        }

        /// <summary>
        /// Triggers a password reset for the user with this key and returns the result contract
        /// sent back by the service, or null when the context is inactive.
        /// </summary>
        public ApplicationUserResetPasswordResultDataContract ResetPasswordApplicationUser(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ResetPasswordApplicationUser,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Returns a Guid rather than a contract. When the context is inactive before or after the
        /// call, the default Guid comes back in place of null, because Guid is a value type and
        /// cannot be null.
        /// </summary>
        public System.Guid ResetToDefaultCompoundRecipe(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default(System.Guid);
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ResetToDefaultCompoundRecipe,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return default(System.Guid);

            // Only UniqueId of the response contract reaches the caller; every other field of that
            // contract is dropped.
            return retVal.DataContract.UniqueId;

        }

        /// <summary>
        /// Same shape as ResetToDefaultCompoundRecipe, but sent to the ingredient operation; again
        /// only the returned UniqueId is passed back.
        /// </summary>
        public System.Guid ResetToDefaultCompoundRecipeIngredient(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default(System.Guid);
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ResetToDefaultCompoundRecipeIngredient,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return default(System.Guid);

            return retVal.DataContract.UniqueId;

        }

        /// <summary>
        /// Resets a lab test through the service and, like the two compound recipe resets, unwraps
        /// the UniqueId from the response contract.
        /// </summary>
        public System.Guid ResetToDefaultLabTest(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default(System.Guid);
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.ResetToDefaultLabTest,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return default(System.Guid);

            return retVal.DataContract.UniqueId;

        }

        /// <summary>
        /// Search criteria go through unchanged, and the AggregateSearchResultDataContract built by
        /// the service is returned without further processing.
        /// </summary>
        public AggregateSearchResultDataContract<AdministrationRouteDataContract> SearchAdministrationRoute(AdministrationRouteSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.SearchAdministrationRoute,
                new Request<AdministrationRouteSearchCriteriaDataContract>
                {
                    DataContract = request
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Allergen search follows the same pass-through pattern; a null criteria object is
        /// forwarded as a null DataContract.
        /// </summary>
        public AggregateSearchResultDataContract<AllergenDataContract> SearchAllergens(AllergenSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.SearchAllergens,
                new Request<AllergenSearchCriteriaDataContract>
                {
                    DataContract = request
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// The identifier string is sent as the request body inside Request&lt;string&gt;, and the
        /// service's Guid array comes back as-is, or null when the context is inactive at either
        /// check.
        /// </summary>
        public System.Guid[] SearchByProductIdentifier(string request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.SearchByProductIdentifier,
                new Request<string>
                {
                    DataContract = request
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Card search passes its criteria through and returns the service's aggregate result for
        /// cards.
        /// </summary>
        public AggregateSearchResultDataContract<CardDataContract> SearchCards(CardSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.SearchCards,
                new Request<CardSearchCriteriaDataContract>
                {
                    DataContract = request
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// The criteria type here is ReadCatalogDataContract rather than a SearchCriteria contract,
        /// but it is still sent unchanged as the request body.
        /// </summary>
        public AggregateSearchResultDataContract<CatalogDataContract> SearchCatalog(ReadCatalogDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.SearchCatalog,
                new Request<ReadCatalogDataContract>
                {
                    DataContract = request
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Searches categories of third parties with the given criteria; the result is returned
        /// exactly as the service built it.
        /// </summary>
        public AggregateSearchResultDataContract<CategoryThirdPartyDataContract> SearchCategoryThirdParty(CategoryThirdPartySearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.SearchCategoryThirdParty,
                new Request<CategoryThirdPartySearchCriteriaDataContract>
                {
                    DataContract = request
                },
                true);
    
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }

        /// <summary>
        /// Classification search uses the same sequence: context check, AutoRepair, Execute with
        /// the criteria as body, then a second context check.
        /// </summary>
        public AggregateSearchResultDataContract<ClassificationDataContract> SearchClassifications(ClassificationSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
    
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            
            var retVal = ServiceRepair<IPharmacyCdmService>.Execute(
                ref _client,
                _container,
                _client.SearchClassifications,
                new Request<ClassificationSearchCriteriaDataContract>
                {
                    DataContract = request
                },
                true);
    
            // As in every data-returning method, this second check drops a result that arrived
            // after the user context stopped being active.
            if (!_userContextSensitive.IsActive)
                return null;

            return retVal.DataContract;

        }
    }
}
