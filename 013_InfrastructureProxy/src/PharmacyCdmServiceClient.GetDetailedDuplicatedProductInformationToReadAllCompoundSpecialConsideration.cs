using System;
using System.Collections.Generic;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Meta;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IPharmacyCdmService
    {
        /// <summary>
        /// Gets the detailed duplicated product information.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// The <see cref="DetailedDuplicatedCdmProductDataContract" />
        /// </returns>
        public Response<DetailedDuplicatedCdmProductDataContract> GetDetailedDuplicatedProductInformation(Request<DetailedDuplicatedCdmProductParameterDataContract> request)
        {
            // Every method in this class follows the same pattern. It passes the matching Channel
            // operation and the caller's request to Execute, then returns the reply without
            // changing it. The explicit type arguments must match that operation's request and
            // reply types, or the method group will not bind to the delegate Execute takes.
            var response = Execute<Request<DetailedDuplicatedCdmProductParameterDataContract>, Response<DetailedDuplicatedCdmProductDataContract>>(Channel.GetDetailedDuplicatedProductInformation, request);
            return response;
        }

        /// <summary>
        /// Gets the duplicated data.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// List of products that are duplicated.
        /// </returns>
        public Response<DuplicatedProductInformationDataContract[]> GetDuplicatedData(Request<EmptyDataContract> request)
        {
            // The request carries no criteria because its payload is EmptyDataContract. Any data
            // in the reply depends only on the remote service.
            var response = Execute<Request<EmptyDataContract>, Response<DuplicatedProductInformationDataContract[]>>(Channel.GetDuplicatedData, request);
            return response;
        }

        /// <summary>
        /// Returns the description of a price code.
        /// </summary>
        /// <param name="request">Transaction data</param>
        /// <returns>Description of the price code.</returns>
        public Response<string> GetPriceCodeDescription(Request<string> request)
        {
            // No null or empty check is made on the price code string here. Whatever the caller
            // puts in the request is sent as is.
            var response = Execute<Request<string>, Response<string>>(Channel.GetPriceCodeDescription, request);
            return response;
        }

        /// <summary>
        /// Validates if the Price Code is negotiated for 
        /// a list of Price Codes.
        /// </summary>
        /// <param name="request">The criteria to search.</param>
        /// <returns>
        /// Returns if the Price Code is negotiated.
        /// </returns>
        public Response<NegotiatedPriceCodeResultDataContract[]> GetPriceCodeIsNegotiatedByListOfPriceCode(Request<string[]> request)
        {
            // The reply is an array of results for a whole list of price codes. This avoids one
            // remote call per code. This proxy does not match results back to the input codes.
            var response = Execute<Request<string[]>, Response<NegotiatedPriceCodeResultDataContract[]>>(Channel.GetPriceCodeIsNegotiatedByListOfPriceCode, request);
            return response;
        }

        /// <summary>
        /// Gets the quote.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// The pricing quote results.
        /// </returns>
        public Response<PricingQuoteResultsDataContract> GetQuote(Request<PricingQuoteDataContract> request)
        {
            var response = Execute<Request<PricingQuoteDataContract>, Response<PricingQuoteResultsDataContract>>(Channel.GetQuote, request);
            return response;
        }

        /// <summary>
        /// Determines whether all compound products are covered by the Ramq.
        /// </summary>
        /// <param name="request">The compound products to check.</param>
        /// <returns>
        ///   <c>true</c> if all products are covered; otherwise, <c>false</c>.
        /// </returns>
        public Response<bool> IsAllProductsCoveredRamq(Request<ReadCompoundProductsRamqCoveragesDataContract> request)
        {
            // The reply is only a single flag for all the compound products sent. It does not say
            // which product is not covered.
            var response = Execute<Request<ReadCompoundProductsRamqCoveragesDataContract>, Response<bool>>(Channel.IsAllProductsCoveredRamq, request);
            return response;
        }

        /// <summary>
        /// Determines whether [is generic change allowed] [the specified activity identifier].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        ///   <c>true</c> if generic change allowed; otherwise, <c>false</c>.
        /// </returns>
        public Response<bool> IsGenericChangeAllowed(Request<IsGenericChangeAllowedDataContract> request)
        {
            var response = Execute<Request<IsGenericChangeAllowedDataContract>, Response<bool>>(Channel.IsGenericChangeAllowed, request);
            return response;
        }

        /// <summary>
        /// Determines whether [is highest selling priority available] [the specified highest selling priority available parameter].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        ///   <c>true</c> if [is highest selling priority available] [the specified highest selling priority available parameter]; otherwise, <c>false</c>.
        /// </returns>
        public Response<IsHighestPriorityAvailableResultDataContract> IsHighestPriorityAvailable(Request<IsHighestPriorityAvailableCriteriaDataContract> request)
        {
            // Unlike the other availability checks, this one returns a result contract instead of
            // a bare bool. Its type arguments must stay in step with the channel operation.
            var response = Execute<Request<IsHighestPriorityAvailableCriteriaDataContract>, Response<IsHighestPriorityAvailableResultDataContract>>(Channel.IsHighestPriorityAvailable, request);
            return response;
        }

        /// <summary>
        /// Determines whether [is Ramq ppb price] [the specified parameter].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        ///   <c>true</c> if [is Ramq ppb price] [the specified parameter]; otherwise, <c>false</c>.
        /// </returns>
        public Response<bool> IsRamqPpbPrice(Request<ReadPriceForDateDataContract> request)
        {
            var response = Execute<Request<ReadPriceForDateDataContract>, Response<bool>>(Channel.IsRamqPpbPrice, request);
            return response;
        }

        /// <summary>
        /// Retrieves a list of all <see cref="ConsentFormDataContract"/>.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// The list of <see cref="ConsentFormDataContract"/>.
        /// </returns>
        public Response<ConsentFormDataContract[]> ListConsentForms(Request<EmptyDataContract> request)
        {
            var response = Execute<Request<EmptyDataContract>, Response<ConsentFormDataContract[]>>(Channel.ListConsentForms, request);
            return response;
        }

        /// <summary>
        /// Matches the health professional with establishment.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// The <see cref="DataContractBase" />
        /// </returns>
        public Response<DataContractBase> MatchHealthProfessionalWithEstablishment(Request<MatchHealthProfessionalWithEstablishmentDataContract> request)
        {
            // The reply payload is typed as the base DataContractBase. Callers get no specific
            // result contract from this operation.
            var response = Execute<Request<MatchHealthProfessionalWithEstablishmentDataContract>, Response<DataContractBase>>(Channel.MatchHealthProfessionalWithEstablishment, request);
            return response;
        }

        /// <summary>
        /// Merge the specified product in the cdm.
        /// </summary>
        /// <param name="request">Product to be merged</param>
        /// <returns>Result of the merge.</returns>
        public Response<ProductMergeResultDataContract> MergeProduct(Request<ProductMergeMetaDataContract> request)
        {
            // The merge runs on the remote service. This method only forwards the request and
            // returns the merge result it gets back.
            var response = Execute<Request<ProductMergeMetaDataContract>, Response<ProductMergeResultDataContract>>(Channel.MergeProduct, request);
            return response;
        }

        /// <summary>
        /// Determines whether [is product has category] [the specified request].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        ///   <c>true</c> if [is product has category] [the specified request]; otherwise, <c>false</c>.
        /// </returns>
        public Response<bool> ProductHasCategory(Request<ReadProductCategoriesByProductAndCategoryDataContract> request)
        {
            var response = Execute<Request<ReadProductCategoriesByProductAndCategoryDataContract>, Response<bool>>(Channel.ProductHasCategory, request);
            return response;
        }

        /// <summary>
        /// True if there is a generic product
        /// </summary>
        /// <param name="request">
        /// The input parameters.
        /// </param>
        /// <returns>
        /// True if there is a generic product.
        /// </returns>
        public Response<bool> ProductIsAnyGeneric(Request<Guid> request)
        {
            // The request holds a single Guid, with no surrounding parameter contract.
            var response = Execute<Request<Guid>, Response<bool>>(Channel.ProductIsAnyGeneric, request);
            return response;
        }

        /// <summary>
        /// Products the search.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// The result of the requested search.
        /// </returns>
        public Response<AggregateSearchResultDataContract<SearchProductResultDataContract>> ProductSearch(Request<CdmProductSearchCriteriaDataContract> request)
        {
            // The search reply is wrapped in AggregateSearchResultDataContract around the product
            // result type. Both generic levels must match the channel operation exactly.
            var response = Execute<Request<CdmProductSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SearchProductResultDataContract>>>(Channel.ProductSearch, request);
            return response;
        }

        /// <summary>
        /// Reads all route of administrations.
        /// </summary>
        /// <param name="request">Transaction data</param>
        /// <returns>All route of administrations.</returns>
        public Response<AdministrationRouteDataContract> ReadAdministrationRoute(Request<DataContractBase> request)
        {
            // The request is typed as the base DataContractBase, not EmptyDataContract. Callers
            // must send that type to match the channel operation.
            var response = Execute<Request<DataContractBase>, Response<AdministrationRouteDataContract>>(Channel.ReadAdministrationRoute, request);
            return response;
        }

        /// <summary>
        /// Read records
        /// </summary>
        /// <param name="request">Transaction data</param>
        /// <returns>List of items</returns>
        public Response<CompoundRecipeDataContract[]> ReadAllActiveCompoundRecipes(Request<EmptyDataContract> request)
        {
            // This reply and the one from ReadAllCompoundRecipes have the same contract type. The
            // two methods differ only in which channel operation they call.
            var response = Execute<Request<EmptyDataContract>, Response<CompoundRecipeDataContract[]>>(Channel.ReadAllActiveCompoundRecipes, request);
            return response;
        }

        /// <summary>
        /// Read Active Compound Recipes Light list
        /// </summary>
        /// <param name="request">Transaction data</param>
        /// <returns>List of active compound recipes light items</returns>
        public Response<CompoundRecipeResponseDataContract[]> ReadAllActiveCompoundRecipesLight(Request<EmptyDataContract> request)
        {
            // This operation returns CompoundRecipeResponseDataContract items, not
            // CompoundRecipeDataContract items, even though it reads the same active recipes.
            var response = Execute<Request<EmptyDataContract>, Response<CompoundRecipeResponseDataContract[]>>(Channel.ReadAllActiveCompoundRecipesLight, request);
            return response;
        }

        /// <summary>
        /// Read all allergen type detail.
        /// </summary>
        /// <param name="request">Transaction data</param>
        /// <returns>List of allergen type detail.</returns>
        public Response<AllergenTypeDetailDataContract[]> ReadAllAllergenTypeDetails(Request<EmptyDataContract> request)
        {
            var response = Execute<Request<EmptyDataContract>, Response<AllergenTypeDetailDataContract[]>>(Channel.ReadAllAllergenTypeDetails, request);
            return response;
        }

        /// <summary>
        /// Reads all allergen types.
        /// </summary>
        /// <param name="request">Transaction data</param>
        /// <returns>All allergen types.</returns>
        public Response<AllergenTypeDataContract[]> ReadAllAllergenTypes(Request<EmptyDataContract> request)
        {
            var response = Execute<Request<EmptyDataContract>, Response<AllergenTypeDataContract[]>>(Channel.ReadAllAllergenTypes, request);
            return response;
        }

        /// <summary>
        /// Reads all users in the database of a tenant
        /// </summary>
        /// <param name="request">The tenant identifier for the users.</param>
        /// <returns>
        /// The application users of the tenant.
        /// </returns>
        public Response<ApplicationUserDataContract[]> ReadAllApplicationUsersByTenant(Request<Guid> request)
        {
            // The Guid in the request is the tenant identifier the users are read for.
            var response = Execute<Request<Guid>, Response<ApplicationUserDataContract[]>>(Channel.ReadAllApplicationUsersByTenant, request);
            return response;
        }

        /// <summary>
        /// Read all appointment types.
        /// </summary>
        /// <param name="request">The transaction data.</param>
        /// <returns>
        /// The list of appointment types.
        /// </returns>
        public Response<IEnumerable<AppointmentTypeDataContract>> ReadAllAppointmentTypes(Request<EmptyDataContract> request)
        {
            // The reply is typed as IEnumerable rather than an array. Changing it here alone would
            // break the match with the channel operation.
            var response = Execute<Request<EmptyDataContract>, Response<IEnumerable<AppointmentTypeDataContract>>>(Channel.ReadAllAppointmentTypes, request);
            return response;
        }

        /// <summary>
        /// Read all products with the given product categories.
        /// </summary>
        /// <param name="request">The request with the product categories and the page order to sort.</param>
        /// <returns>
        /// The product matching a category
        /// </returns>
        public Response<ReadAllByProductCategoriesResultDataContract[]> ReadAllByProductCategories(Request<ReadAllByProductCategoriesDataContract> request)
        {
            var response = Execute<Request<ReadAllByProductCategoriesDataContract>, Response<ReadAllByProductCategoriesResultDataContract[]>>(Channel.ReadAllByProductCategories, request);
            return response;
        }

        /// <summary>
        /// Read all By products identifier.
        /// </summary>
        /// <param name="request">The identifier product.</param>
        /// <returns>
        /// List of packs in DataContract
        /// </returns>
        public Response<Dictionary<string, List<PackDataContract>>> ReadAllByProductIdentifier(Request<IEnumerable<string>> request)
        {
            // The reply maps each product identifier string to its list of packs. The request
            // takes any enumerable of identifiers.
            var response = Execute<Request<IEnumerable<string>>, Response<Dictionary<string, List<PackDataContract>>>>(Channel.ReadAllByProductIdentifier, request);
            return response;
        }

        /// <summary>
        /// Read all product categories.
        /// </summary>
        /// <param name="request">The products and category to search.</param>
        /// <returns>
        /// The list of product categories
        /// </returns>
        public Response<IEnumerable<ProductCategoryDataContract>> ReadAllByProductsAndCategory(Request<ReadProductCategoriesByProductAndCategoryDataContract> request)
        {
            var response = Execute<Request<ReadProductCategoriesByProductAndCategoryDataContract>, Response<IEnumerable<ProductCategoryDataContract>>>(Channel.ReadAllByProductsAndCategory, request);
            return response;
        }

        /// <summary>
        /// Reads all card beneficiary.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// The card beneficiaries.
        /// </returns>
        public Response<CardBeneficiaryDataContract[]> ReadAllCardBeneficiary(Request<Guid> request)
        {
            // The request is a bare Guid that selects which card beneficiaries are read.
            var response = Execute<Request<Guid>, Response<CardBeneficiaryDataContract[]>>(Channel.ReadAllCardBeneficiary, request);
            return response;
        }

        /// <summary>
        /// Retrieves the list of cards.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The list of cards.</returns>
        public Response<CardDataContract[]> ReadAllCards(Request<ReadAllCardDataContract> request)
        {
            var response = Execute<Request<ReadAllCardDataContract>, Response<CardDataContract[]>>(Channel.ReadAllCards, request);
            return response;
        }

        /// <summary>
        /// Retrieves the list of cards.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The list of cards.</returns>
        public Response<CardDataContract[]> ReadAllCardsWithWithPresentation(Request<EmptyDataContract> request)
        {
            // The operation name is used exactly as the channel declares it, so it cannot be
            // renamed here alone.
            var response = Execute<Request<EmptyDataContract>, Response<CardDataContract[]>>(Channel.ReadAllCardsWithWithPresentation, request);
            return response;
        }

        /// <summary>
        /// The read all chains.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// All <see cref="ChainDataContract"/> entities.
        /// </returns>
        public Response<ChainDataContract[]> ReadAllChains(Request<EmptyDataContract> request)
        {
            var response = Execute<Request<EmptyDataContract>, Response<ChainDataContract[]>>(Channel.ReadAllChains, request);
            return response;
        }

        /// <summary>
        /// Read all clinical service sub type.
        /// </summary>
        /// <param name="request">The transaction data.</param>
        /// <returns>
        /// The list of clinical service sub types.
        /// </returns>
        public Response<IEnumerable<ClinicalServiceSubTypeDataContract>> ReadAllClinicalServiceSubType(Request<EmptyDataContract> request)
        {
            var response = Execute<Request<EmptyDataContract>, Response<IEnumerable<ClinicalServiceSubTypeDataContract>>>(Channel.ReadAllClinicalServiceSubType, request);
            return response;
        }

        /// <summary>
        /// Read all Codeset Info From Third Party.
        /// </summary>
        /// <param name="request">Transaction data</param>
        /// <returns>A list of Codeset.</returns>
        public Response<CodesetDataContract[]> ReadAllCodesetFromThirdParty(Request<ReadCodesetFromReferenceDataContract> request)
        {
            var response = Execute<Request<ReadCodesetFromReferenceDataContract>, Response<CodesetDataContract[]>>(Channel.ReadAllCodesetFromThirdParty, request);
            return response;
        }

        /// <summary>
        /// The read all compound recipe ingredient.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// Collection of <see cref="CompoundRecipeIngredientDataContract"/>
        /// </returns>
        public Response<CompoundRecipeIngredientDataContract[]> ReadAllCompoundRecipeIngredient(Request<DataContractBase> request)
        {
            // Like ReadAdministrationRoute, this operation takes the base DataContractBase as its
            // request payload.
            var response = Execute<Request<DataContractBase>, Response<CompoundRecipeIngredientDataContract[]>>(Channel.ReadAllCompoundRecipeIngredient, request);
            return response;
        }

        /// <summary>
        /// Read records
        /// </summary>
        /// <param name="request">Transaction data</param>
        /// <returns>List of items</returns>
        public Response<CompoundRecipeDataContract[]> ReadAllCompoundRecipes(Request<EmptyDataContract> request)
        {
            // This method calls a different channel operation from ReadAllActiveCompoundRecipes,
            // although it has the same request and reply types.
            var response = Execute<Request<EmptyDataContract>, Response<CompoundRecipeDataContract[]>>(Channel.ReadAllCompoundRecipes, request);
            return response;
        }

        /// <summary>
        /// Read all compound special consideration.
        /// </summary>
        /// <param name="request">The transaction data.</param>
        /// <returns>
        /// The list of compound specials consideration.
        /// </returns>
        public Response<IEnumerable<CompoundSpecialConsiderationDataContract>> ReadAllCompoundSpecialConsideration(Request<CompoundingTypeDetailParameterDataContract> request)
        {
            // The request carries a compounding type detail parameter. The list returned depends
            // on it, not on an empty request.
            var response = Execute<Request<CompoundingTypeDetailParameterDataContract>, Response<IEnumerable<CompoundSpecialConsiderationDataContract>>>(Channel.ReadAllCompoundSpecialConsideration, request);
            return response;
        }
    }
}
