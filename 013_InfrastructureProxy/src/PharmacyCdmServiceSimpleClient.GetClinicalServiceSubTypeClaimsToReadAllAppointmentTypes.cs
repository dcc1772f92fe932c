/*
 * Forwards pharmacy CDM queries to a remote IPharmacyCdmService through the shared _client proxy,
 * and every method in this part follows the same fixed sequence. A method first returns its type's
 * default (null, false or default(Guid)) when _userContextSensitive is not active. Otherwise it
 * calls ServiceRepair.AutoRepair on _client, then gives ServiceRepair.Execute a bound client
 * method and a Request<T> wrapper, and checks the user context again before unwrapping the
 * Response<T>. Both helpers take _client by ref, so either can replace the proxy instance that
 * later calls use. Operations without input send a fresh EmptyDataContract.
 */
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Security;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Meta;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;
using Unity;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Sends the caller's request unchanged as the payload of a Request wrapper and returns the
        /// payload of the service response. Null comes back without any remote call when the user
        /// context is inactive. It also comes back when the context turns inactive while the call
        /// runs, so null alone does not show whether the service answered.
        /// </summary>
        public GetClinicalServiceSubTypeClaimsResultDataContract GetClinicalServiceSubTypeClaims(GetClinicalServiceSubTypeClaimsDataContract request)
        {
            // Checking here, before AutoRepair, means an inactive context triggers no proxy repair
            // and no network traffic.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            // AutoRepair must come before the next statement. The delegate
            // _client.GetClinicalServiceSubTypeClaims is only created after AutoRepair returns, so
            // it binds to whatever instance the ref call left in the field rather than to an
            // earlier one.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The request is neither copied nor validated here. A null request is still forwarded,
            // as a Request whose DataContract is null.
            Response<GetClinicalServiceSubTypeClaimsResultDataContract> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<GetClinicalServiceSubTypeClaimsDataContract>, Response<GetClinicalServiceSubTypeClaimsResultDataContract>>(ref _client, _container, _client.GetClinicalServiceSubTypeClaims, (new Request<GetClinicalServiceSubTypeClaimsDataContract>
            {
                DataContract = request
            }), true);
            // If IsActive became false while Execute was running, the response that arrived is
            // thrown away and null is returned in its place.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Same sequence as GetClinicalServiceSubTypeClaims, forwarding the parameter contract and
        /// returning the detailed product payload. The result is null when the context is inactive
        /// before or after the call.
        /// </summary>
        public DetailedDuplicatedCdmProductDataContract GetDetailedDuplicatedProductInformation(DetailedDuplicatedCdmProductParameterDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DetailedDuplicatedCdmProductDataContract> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<DetailedDuplicatedCdmProductParameterDataContract>, Response<DetailedDuplicatedCdmProductDataContract>>(ref _client, _container, _client.GetDetailedDuplicatedProductInformation, (new Request<DetailedDuplicatedCdmProductParameterDataContract>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Takes no input, but the service operation still expects a Request, so a new
        /// EmptyDataContract fills its payload. The array is passed back as received. A null result
        /// may come from the service or from an inactive context.
        /// </summary>
        public DuplicatedProductInformationDataContract[] GetDuplicatedData()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DuplicatedProductInformationDataContract[]> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<DuplicatedProductInformationDataContract[]>>(ref _client, _container, _client.GetDuplicatedData, (new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// The code string is passed through as the payload. Under an inactive context the result
        /// is null, the same value a response with a null payload would give.
        /// </summary>
        public string GetPriceCodeDescription(string request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<string> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<string>, Response<string>>(ref _client, _container, _client.GetPriceCodeDescription, (new Request<string>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// The whole array of price codes travels in one request, so a single remote call answers
        /// for every code. An inactive context yields null, not an empty array.
        /// </summary>
        public NegotiatedPriceCodeResultDataContract[] GetPriceCodeIsNegotiatedByListOfPriceCode(string[] request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<NegotiatedPriceCodeResultDataContract[]> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<string[]>, Response<NegotiatedPriceCodeResultDataContract[]>>(ref _client, _container, _client.GetPriceCodeIsNegotiatedByListOfPriceCode, (new Request<string[]>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Forwards the quote criteria and returns the pricing results object. Null stands for an
        /// inactive context at either check, as well as for a null service payload.
        /// </summary>
        public PricingQuoteResultsDataContract GetQuote(PricingQuoteDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PricingQuoteResultsDataContract> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<PricingQuoteDataContract>, Response<PricingQuoteResultsDataContract>>(ref _client, _container, _client.GetQuote, (new Request<PricingQuoteDataContract>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Bool operations return false when the context is inactive, before or after the call. A
        /// false result can therefore be either the service's answer or a dropped one. Callers that
        /// must tell these apart have to read the user context themselves.
        /// </summary>
        public bool IsAllProductsCoveredRamq(ReadCompoundProductsRamqCoveragesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }
            // Repair happens only after the first context check has passed, in the same order as
            // the reference-returning methods.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<bool> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadCompoundProductsRamqCoveragesDataContract>, Response<bool>>(ref _client, _container, _client.IsAllProductsCoveredRamq, (new Request<ReadCompoundProductsRamqCoveragesDataContract>
            {
                DataContract = request
            }), true);
            // A true answer from the service is turned into false here if the context went
            // inactive during the call.
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Same bool pattern as IsAllProductsCoveredRamq: false covers both a negative service
        /// answer and an inactive context.
        /// </summary>
        public bool IsGenericChangeAllowed(IsGenericChangeAllowedDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<bool> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<IsGenericChangeAllowedDataContract>, Response<bool>>(ref _client, _container, _client.IsGenericChangeAllowed, (new Request<IsGenericChangeAllowedDataContract>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Returns the service's result object instead of a bare bool, so null here clearly means
        /// no payload or an inactive context. It is never a negative answer.
        /// </summary>
        public IsHighestPriorityAvailableResultDataContract IsHighestPriorityAvailable(IsHighestPriorityAvailableCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<IsHighestPriorityAvailableResultDataContract> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<IsHighestPriorityAvailableCriteriaDataContract>, Response<IsHighestPriorityAvailableResultDataContract>>(ref _client, _container, _client.IsHighestPriorityAvailable, (new Request<IsHighestPriorityAvailableCriteriaDataContract>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Forwards the price-for-date contract and returns the service's bool. False also stands
        /// in for an inactive context at either check.
        /// </summary>
        public bool IsRamqPpbPrice(ReadPriceForDateDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<bool> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadPriceForDateDataContract>, Response<bool>>(ref _client, _container, _client.IsRamqPpbPrice, (new Request<ReadPriceForDateDataContract>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Parameterless list call built on an EmptyDataContract payload. The array is returned as
        /// received, or null under an inactive context.
        /// </summary>
        public ConsentFormDataContract[] ListConsentForms()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ConsentFormDataContract[]> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<ConsentFormDataContract[]>>(ref _client, _container, _client.ListConsentForms, (new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Unlike the other methods, the response payload is typed as DataContractBase and only its
        /// UniqueId is kept. An inactive context at either check gives default(Guid) instead of a
        /// service value.
        /// </summary>
        public Guid MatchHealthProfessionalWithEstablishment(MatchHealthProfessionalWithEstablishmentDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return default(Guid);
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<MatchHealthProfessionalWithEstablishmentDataContract>, Response<DataContractBase>>(ref _client, _container, _client.MatchHealthProfessionalWithEstablishment, (new Request<MatchHealthProfessionalWithEstablishmentDataContract>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return default(Guid);
            }
            // Any other data the returned DataContractBase carries is dropped. The caller receives
            // just the identifier.
            return responseBody.DataContract.UniqueId;
        }
        /// <summary>
        /// Forwards the merge metadata and returns the merge result. Null covers both an inactive
        /// context and a null payload.
        /// </summary>
        public ProductMergeResultDataContract MergeProduct(ProductMergeMetaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ProductMergeResultDataContract> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<ProductMergeMetaDataContract>, Response<ProductMergeResultDataContract>>(ref _client, _container, _client.MergeProduct, (new Request<ProductMergeMetaDataContract>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Forwards the product and category pair and returns the service's bool, which is false
        /// when the context is inactive.
        /// </summary>
        public bool ProductHasCategory(ReadProductCategoriesByProductAndCategoryDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<bool> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadProductCategoriesByProductAndCategoryDataContract>, Response<bool>>(ref _client, _container, _client.ProductHasCategory, (new Request<ReadProductCategoriesByProductAndCategoryDataContract>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Guid is a value type, so the Request&lt;Guid&gt; payload always holds a value and no
        /// null can be sent. False again doubles as the inactive-context result.
        /// </summary>
        public bool ProductIsAnyGeneric(Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<bool> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<bool>>(ref _client, _container, _client.ProductIsAnyGeneric, (new Request<Guid>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Returns the search wrapper whole. Any paging or aggregation inside it comes from the
        /// service, and this method does not touch it.
        /// </summary>
        public AggregateSearchResultDataContract<SearchProductResultDataContract> ProductSearch(CdmProductSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<AggregateSearchResultDataContract<SearchProductResultDataContract>> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<CdmProductSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SearchProductResultDataContract>>>(ref _client, _container, _client.ProductSearch, (new Request<CdmProductSearchCriteriaDataContract>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// The service takes a DataContractBase, so the Guid is wrapped in a new one with only
        /// UniqueId set. For an id X, the payload is DataContractBase { UniqueId = X }. This
        /// mirrors MatchHealthProfessionalWithEstablishment, which unwraps UniqueId from its
        /// response.
        /// </summary>
        public AdministrationRouteDataContract ReadAdministrationRoute(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<AdministrationRouteDataContract> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<DataContractBase>, Response<AdministrationRouteDataContract>>(ref _client, _container, _client.ReadAdministrationRoute, (new Request<DataContractBase>
            {
                DataContract = new DataContractBase
                {
                    UniqueId = uniqueId
                }
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Calls the full ReadAllActiveCompoundRecipes operation. Its sibling
        /// ReadAllActiveCompoundRecipesLight is a separate remote operation returning
        /// CompoundRecipeResponseDataContract items instead.
        /// </summary>
        public CompoundRecipeDataContract[] ReadAllActiveCompoundRecipes()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<CompoundRecipeDataContract[]> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<CompoundRecipeDataContract[]>>(ref _client, _container, _client.ReadAllActiveCompoundRecipes, (new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Same shape as ReadAllActiveCompoundRecipes, but it binds a different client method and
        /// returns a different element type. The two are not derived from each other here.
        /// </summary>
        public CompoundRecipeResponseDataContract[] ReadAllActiveCompoundRecipesLight()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<CompoundRecipeResponseDataContract[]> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<CompoundRecipeResponseDataContract[]>>(ref _client, _container, _client.ReadAllActiveCompoundRecipesLight, (new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Parameterless read of allergen type details. The result is null under an inactive
        /// context, otherwise the array as the service sent it.
        /// </summary>
        public AllergenTypeDetailDataContract[] ReadAllAllergenTypeDetails()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<AllergenTypeDetailDataContract[]> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<AllergenTypeDetailDataContract[]>>(ref _client, _container, _client.ReadAllAllergenTypeDetails, (new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Parameterless read of allergen types, following the same EmptyDataContract pattern as
        /// ReadAllAllergenTypeDetails.
        /// </summary>
        public AllergenTypeDataContract[] ReadAllAllergenTypes()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<AllergenTypeDataContract[]> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<AllergenTypeDataContract[]>>(ref _client, _container, _client.ReadAllAllergenTypes, (new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// The tenant Guid is sent directly as the payload, not wrapped in a DataContractBase as in
        /// ReadAdministrationRoute.
        /// </summary>
        public ApplicationUserDataContract[] ReadAllApplicationUsersByTenant(Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ApplicationUserDataContract[]> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ApplicationUserDataContract[]>>(ref _client, _container, _client.ReadAllApplicationUsersByTenant, (new Request<Guid>
            {
                DataContract = request
            }), true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
        /// <summary>
        /// Returns the IEnumerable exactly as found in the response. It is not enumerated or copied
        /// here, so callers get whatever sequence object the response holds, or null.
        /// </summary>
        public IEnumerable<AppointmentTypeDataContract> ReadAllAppointmentTypes()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The element type is IEnumerable rather than an array, but the request side is the
            // same EmptyDataContract wrapper used by the other parameterless reads.
            Response<IEnumerable<AppointmentTypeDataContract>> responseBody = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<IEnumerable<AppointmentTypeDataContract>>>(ref _client, _container, _client.ReadAllAppointmentTypes, (new Request<EmptyDataContract>
            {
                DataContract = new EmptyDataContract()
            }), true);
            // The final check matches every other method: a response that arrives after the
            // context went inactive is discarded.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return responseBody.DataContract;
        }
    }
}
