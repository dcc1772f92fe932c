/*
 * Exposes pharmacy CDM search operations as synchronous methods that forward each call to an
 * IPharmacyCdmService proxy held in _client. Every method follows the same sequence. It returns
 * null at once if the user context in _userContextSensitive is inactive. Otherwise it passes
 * _client and _container to ServiceRepair.AutoRepair, then hands a service method group and a
 * Request envelope wrapping the caller's argument to ServiceRepair.Execute. Both ServiceRepair
 * calls take _client by reference, so either may leave a different proxy in the field for later
 * calls on this instance. After the call the context is checked again, and the response's
 * DataContract is returned only if the context is still active.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Security;
using Infrastructure.Interface;
using Unity;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using UnityConfiguration;
using System.Collections.Generic;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Searches clinical service subtypes with the given criteria and returns the aggregate
        /// result. The steps in this method are the pattern every other method here repeats, with
        /// only the request type, result type and service operation changed.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.ClinicalServiceSubTypeDataContract> SearchClinicalServiceSubType(Infrastructure.DataContract.CDM.ClinicalServiceSubTypeSearchCriteriaDataContract request)
        {
            // An inactive context returns null before any proxy work. Callers must therefore read
            // null as "no active context" and not as an empty search result.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            // This runs before Execute because _client is passed by reference, so the field may
            // hold a different proxy afterwards. The method group on the next line is read from
            // the field only after this call returns.
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Arguments are evaluated left to right, so _client.SearchClinicalServiceSubType is
            // bound to the proxy that is in the field at this point. The caller's criteria object
            // is placed unchanged into a new Request envelope as its DataContract.
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchClinicalServiceSubType, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ClinicalServiceSubTypeSearchCriteriaDataContract>(){DataContract = request}, true);
            // The context is checked again because it can change while the remote call runs. If it
            // became inactive, the response is dropped and null is returned, so a result never
            // reaches a caller whose context ended during the call.
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            // Only the payload is returned, and the envelope stays inside this method. A null
            // DataContract in the response also reaches the caller as null.
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches communication response codes using the same guard, repair, execute and re-check
        /// sequence. It returns an aggregate of CommunicationResponseCodeDataContract items, or
        /// null if the context is inactive before or after the call.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.CommunicationResponseCodeDataContract> SearchCommunicationResponseCode(Infrastructure.DataContract.CDM.CommunicationResponseCodeSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchCommunicationResponseCode, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.CommunicationResponseCodeSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches compound recipes with CompoundRecipeSearchCriteriaDataContract criteria and
        /// returns their aggregate. Null follows the same two context checks as every other search
        /// here.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.CompoundRecipeDataContract> SearchCompoundRecipe(Infrastructure.DataContract.CDM.CompoundRecipeSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchCompoundRecipe, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.CompoundRecipeSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Unlike the aggregate searches, this returns a single EstablishmentDataContract for a
        /// SearchEstablishmentThirdPartDataContract request. Null means the context was inactive on
        /// entry, became inactive during the call, or the response carried no DataContract.
        /// </summary>
        public  Infrastructure.DataContract.CDM.EstablishmentDataContract SearchEstablishmentAndThirdParty(Infrastructure.DataContract.CDM.SearchEstablishmentThirdPartDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchEstablishmentAndThirdParty, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.SearchEstablishmentThirdPartDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches establishments and wraps the matches in an aggregate result. This differs from
        /// SearchEstablishmentAndThirdParty, which takes another request type and yields one
        /// establishment.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.EstablishmentDataContract> SearchEstablishments(Infrastructure.DataContract.CDM.EstablishmentSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchEstablishments, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.EstablishmentSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches forms by FormSearchCriteriaDataContract and returns the aggregate from the
        /// SearchForms service operation.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.FormDataContract> SearchForms(Infrastructure.DataContract.CDM.FormSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchForms, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.FormSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Both SearchGeneric and SearchProduct yield ProductSearchResultDataContract aggregates.
        /// They take different criteria types and call different service operations, so results
        /// from the two are not interchangeable by request.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.ProductSearchResultDataContract> SearchGeneric(Infrastructure.DataContract.CDM.ProductSearchGenericCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchGeneric, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ProductSearchGenericCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches health professionals and returns an aggregate of
        /// HealthProfessionalDataContract. The request is wrapped and sent unchanged.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.HealthProfessionalDataContract> SearchHealthProfessional(Infrastructure.DataContract.CDM.HealthProfessionalSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchHealthProfessional, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.HealthProfessionalSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Returns a single HealthProfessionalDataContract for a
        /// SearchHealthProfessionalThirdPartyDataContract request, in the same way
        /// SearchEstablishmentAndThirdParty does for establishments. Both context checks still
        /// apply.
        /// </summary>
        public  Infrastructure.DataContract.CDM.HealthProfessionalDataContract SearchHealthProfessionalAndThirdParty(Infrastructure.DataContract.CDM.SearchHealthProfessionalThirdPartyDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchHealthProfessionalAndThirdParty, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.SearchHealthProfessionalThirdPartyDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches ingredients by IngredientSearchCriteriaDataContract and returns the aggregate
        /// of IngredientDataContract items.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.IngredientDataContract> SearchIngredients(Infrastructure.DataContract.CDM.IngredientSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchIngredients, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.IngredientSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches list items, returning an aggregate of ListItemDataContract. The criteria are
        /// sent as received, with no local validation.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.ListItemDataContract> SearchListItem(Infrastructure.DataContract.CDM.ListItemSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchListItem, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ListItemSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches manufacturers. Apart from the types and the bound operation, this is identical
        /// to the other aggregate searches.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.ManufacturerDataContract> SearchManufacturers(Infrastructure.DataContract.CDM.ManufacturerSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchManufacturers, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ManufacturerSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches medical conditions and returns their aggregate. It returns null on an inactive
        /// context, as every method here does.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.MedicalConditionDataContract> SearchMedicalConditions(Infrastructure.DataContract.CDM.MedicalConditionSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchMedicalConditions, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.MedicalConditionSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches pack sizes. The aggregate item type is PackSizeSearchResultsDataContract, a
        /// result type rather than an entity contract.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.PackSizeSearchResultsDataContract> SearchPackSize(Infrastructure.DataContract.CDM.PackSizeSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchPackSize, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.PackSizeSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches packs using CdmPackSearchCriteriaDataContract and returns
        /// CdmPackSearchResultDataContract items in the aggregate.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.CdmPackSearchResultDataContract> SearchPacks(Infrastructure.DataContract.CDM.CdmPackSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchPacks, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.CdmPackSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches pricing policies by PricingPolicySearchCriteriaDataContract and returns the
        /// aggregate from the SearchPricingPolicies operation.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.PricingPolicyDataContract> SearchPricingPolicies(Infrastructure.DataContract.CDM.PricingPolicySearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchPricingPolicies, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.PricingPolicySearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Searches products with ProductSearchCriteriaDataContract. The result type is shared with
        /// SearchGeneric, but the service operation is different.
        /// </summary>
        public  Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Infrastructure.DataContract.CDM.ProductSearchResultDataContract> SearchProduct(Infrastructure.DataContract.CDM.ProductSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchProduct, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ProductSearchCriteriaDataContract>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            return ret.DataContract;
        }        
        /// <summary>
        /// Takes a plain list of identifier strings instead of a criteria contract. It returns a
        /// dictionary from string keys to lists of ProductDataContract. The list is wrapped without
        /// inspection, so an empty or null list goes to the service as is.
        /// </summary>
        public  System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Infrastructure.DataContract.CDM.ProductDataContract>> SearchProductByIdentifiers(System.Collections.Generic.List<string> request)
        {
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Here the envelope type is Request<List<string>>, because the identifiers are sent
            // directly rather than inside a criteria data contract.
            var ret = ServiceRepair<Infrastructure.Interface.IPharmacyCdmService>.Execute(ref _client, _container, _client.SearchProductByIdentifiers, new Infrastructure.DataContract.Message.Request<System.Collections.Generic.List<string>>(){DataContract = request}, true);
            if (!_userContextSensitive.IsActive) {
                return null;
            }
            // The dictionary is handed back exactly as the response carried it. Its keys and
            // grouping are whatever the service produced.
            return ret.DataContract;
        }        
    }
}
