/*
 * Forwards search calls, plus one default-image call, from this proxy class to the operations of
 * its service channel. Each public method does one thing: it passes the matching Channel
 * operation, uninvoked, together with the caller's request to the generic Execute helper, and
 * returns what Execute gives back. Each search method takes a Request wrapping a criteria contract
 * and returns a Response wrapping an AggregateSearchResultDataContract of the item type. The
 * methods declare no fields and never call one another, so they can be called in any order; any
 * shared state lives in the base class or the channel.
 */
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
    {
        /// <summary>
        /// The explicit type arguments on Execute fix the delegate shape that
        /// Channel.SearchClinicalServiceSubType must match. If a request or response contract type
        /// changes, both this method's signature and these type arguments must change with it, or
        /// the method group will no longer bind and the code won't compile.
        /// </summary>
        public Response<AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract>> SearchClinicalServiceSubType(Request<ClinicalServiceSubTypeSearchCriteriaDataContract> request)
        {
            // The channel operation is passed as a method group, not called here, so when and
            // whether the remote call happens is up to Execute.
            var retVal = Execute<Request<ClinicalServiceSubTypeSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract>>>(Channel.SearchClinicalServiceSubType, request);
            // The response is returned as Execute produced it: nothing here checks it, unwraps it
            // or replaces a null.
            return retVal;
        }

        /// <summary>
        /// Has the same forwarding shape as the method above, with communication response code
        /// criteria and result types in both the signature and Execute's type arguments.
        /// </summary>
        public Response<AggregateSearchResultDataContract<CommunicationResponseCodeDataContract>> SearchCommunicationResponseCode(Request<CommunicationResponseCodeSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<CommunicationResponseCodeSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<CommunicationResponseCodeDataContract>>>(Channel.SearchCommunicationResponseCode, request);
            return retVal;
        }
        /// <summary>
        /// Compound recipe search follows the same pattern; its criteria and item contracts must
        /// stay paired as they are in the channel operation.
        /// </summary>
        public Response<AggregateSearchResultDataContract<CompoundRecipeDataContract>> SearchCompoundRecipe(Request<CompoundRecipeSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<CompoundRecipeSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<CompoundRecipeDataContract>>>(Channel.SearchCompoundRecipe, request);
            return retVal;
        }
        /// <summary>
        /// The criteria type is SearchEstablishmentThirdPartDataContract, not a
        /// ...SearchCriteriaDataContract like its neighbours, so callers must build that contract
        /// to search establishment third parties.
        /// </summary>
        public Response<AggregateSearchResultDataContract<EstablishmentThirdPartyDataContract>> SearchEstablishmentThirdParties(Request<SearchEstablishmentThirdPartDataContract> request)
        {
            var retVal = Execute<Request<SearchEstablishmentThirdPartDataContract>, Response<AggregateSearchResultDataContract<EstablishmentThirdPartyDataContract>>>(Channel.SearchEstablishmentThirdParties, request);
            return retVal;
        }
        /// <summary>
        /// Establishment search returns EstablishmentDataContract items, a different item type from
        /// the establishment third-party search above.
        /// </summary>
        public Response<AggregateSearchResultDataContract<EstablishmentDataContract>> SearchEstablishments(Request<EstablishmentSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<EstablishmentSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<EstablishmentDataContract>>>(Channel.SearchEstablishments, request);
            return retVal;
        }
        /// <summary>
        /// Form search forwards FormSearchCriteriaDataContract and returns FormDataContract items
        /// through Execute.
        /// </summary>
        public Response<AggregateSearchResultDataContract<FormDataContract>> SearchForms(Request<FormSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<FormSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<FormDataContract>>>(Channel.SearchForms, request);
            return retVal;
        }
        /// <summary>
        /// Health professional search keeps the same one-call forwarding with its own criteria and
        /// item contracts.
        /// </summary>
        public Response<AggregateSearchResultDataContract<HealthProfessionalDataContract>> SearchHealthProfessionals(Request<HealthProfessionalSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<HealthProfessionalSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<HealthProfessionalDataContract>>>(Channel.SearchHealthProfessionals, request);
            return retVal;
        }
        /// <summary>
        /// Ingredient search forwards its request unchanged; filtering is left to the channel
        /// operation.
        /// </summary>
        public Response<AggregateSearchResultDataContract<IngredientDataContract>> SearchIngredients(Request<IngredientSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<IngredientSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<IngredientDataContract>>>(Channel.SearchIngredients, request);
            return retVal;
        }
        /// <summary>
        /// List item search follows the same delegate-and-request pattern as every other search
        /// method here.
        /// </summary>
        public Response<AggregateSearchResultDataContract<ListItemDataContract>> SearchListItem(Request<ListItemSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<ListItemSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ListItemDataContract>>>(Channel.SearchListItem, request);
            return retVal;
        }
        /// <summary>
        /// Manufacturer search keeps its criteria and result contract pairing in step with
        /// Channel.SearchManufacturers.
        /// </summary>
        public Response<AggregateSearchResultDataContract<ManufacturerDataContract>> SearchManufacturers(Request<ManufacturerSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<ManufacturerSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ManufacturerDataContract>>>(Channel.SearchManufacturers, request);
            return retVal;
        }
        /// <summary>
        /// Medical condition search forwards through Execute like the others, with no extra logic
        /// in this method.
        /// </summary>
        public Response<AggregateSearchResultDataContract<MedicalConditionDataContract>> SearchMedicalConditions(Request<MedicalConditionSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<MedicalConditionSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<MedicalConditionDataContract>>>(Channel.SearchMedicalConditions, request);
            return retVal;
        }
        /// <summary>
        /// Shares CdmPackSearchCriteriaDataContract with SearchPacks below, but yields
        /// CdmPackLevelSearchResultDataContract items. The same criteria object therefore gives a
        /// differently shaped result depending on which of the two methods is called.
        /// </summary>
        public Response<AggregateSearchResultDataContract<CdmPackLevelSearchResultDataContract>> SearchPackLevel(Request<CdmPackSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<CdmPackSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<CdmPackLevelSearchResultDataContract>>>(Channel.SearchPackLevel, request);
            return retVal;
        }
        /// <summary>
        /// Same criteria type as SearchPackLevel, but the results are
        /// CdmPackSearchResultDataContract items.
        /// </summary>
        public Response<AggregateSearchResultDataContract<CdmPackSearchResultDataContract>> SearchPacks(Request<CdmPackSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<CdmPackSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<CdmPackSearchResultDataContract>>>(Channel.SearchPacks, request);
            return retVal;
        }
        /// <summary>
        /// Parameter search forwards ParameterSearchCriteriaDataContract and returns
        /// ParameterDataContract items.
        /// </summary>
        public Response<AggregateSearchResultDataContract<ParameterDataContract>> SearchParameters(Request<ParameterSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<ParameterSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ParameterDataContract>>>(Channel.SearchParameters, request);
            return retVal;
        }
        /// <summary>
        /// Pricing policy search keeps the standard forwarding shape.
        /// </summary>
        public Response<AggregateSearchResultDataContract<PricingPolicyDataContract>> SearchPricingPolicies(Request<PricingPolicySearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<PricingPolicySearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<PricingPolicyDataContract>>>(Channel.SearchPricingPolicies, request);
            return retVal;
        }
        /// <summary>
        /// Generic product search takes its own criteria contract and returns
        /// ProductSearchResultDataContract items. These differ from the Cdm-prefixed product result
        /// types used by SearchProducts just below.
        /// </summary>
        public Response<AggregateSearchResultDataContract<ProductSearchResultDataContract>> SearchProductGeneric(Request<ProductSearchGenericCriteriaDataContract> request)
        {
            var retVal = Execute<Request<ProductSearchGenericCriteriaDataContract>, Response<AggregateSearchResultDataContract<ProductSearchResultDataContract>>>(Channel.SearchProductGeneric, request);
            return retVal;
        }
        /// <summary>
        /// Product search returns CdmProductSearchResultDataContract items, so its callers handle a
        /// different item type than SearchProductGeneric callers do.
        /// </summary>
        public Response<AggregateSearchResultDataContract<CdmProductSearchResultDataContract>> SearchProducts(Request<CdmProductSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<CdmProductSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<CdmProductSearchResultDataContract>>>(Channel.SearchProducts, request);
            return retVal;
        }
        /// <summary>
        /// Province search forwards its criteria to Channel.SearchProvince through Execute.
        /// </summary>
        public Response<AggregateSearchResultDataContract<ProvinceDataContract>> SearchProvince(Request<ProvinceSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<ProvinceSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ProvinceDataContract>>>(Channel.SearchProvince, request);
            return retVal;
        }
        /// <summary>
        /// Sig search keeps the same one-line delegation; SigDataContract is the item type in the
        /// aggregate result.
        /// </summary>
        public Response<AggregateSearchResultDataContract<SigDataContract>> SearchSigs(Request<SigSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<SigSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SigDataContract>>>(Channel.SearchSigs, request);
            return retVal;
        }
        /// <summary>
        /// Special consideration search forwards through Execute with its matching criteria and
        /// item contracts.
        /// </summary>
        public Response<AggregateSearchResultDataContract<SpecialConsiderationDataContract>> SearchSpecialConsiderations(Request<SpecialConsiderationSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<SpecialConsiderationSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SpecialConsiderationDataContract>>>(Channel.SearchSpecialConsiderations, request);
            return retVal;
        }
        /// <summary>
        /// Special program type search returns program type items, kept apart from the program
        /// items that SearchSpecialPrograms returns.
        /// </summary>
        public Response<AggregateSearchResultDataContract<SpecialProgramTypeDataContract>> SearchSpecialProgramTypes(Request<SpecialProgramTypeSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<SpecialProgramTypeSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SpecialProgramTypeDataContract>>>(Channel.SearchSpecialProgramTypes, request);
            return retVal;
        }
        /// <summary>
        /// Special program search takes its own criteria type, separate from the program type
        /// search above.
        /// </summary>
        public Response<AggregateSearchResultDataContract<SpecialProgramDataContract>> SearchSpecialPrograms(Request<SpecialProgramSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<SpecialProgramSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SpecialProgramDataContract>>>(Channel.SearchSpecialPrograms, request);
            return retVal;
        }
        /// <summary>
        /// Supplier search follows the common forwarding pattern.
        /// </summary>
        public Response<AggregateSearchResultDataContract<SupplierDataContract>> SearchSuppliers(Request<SupplierSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<SupplierSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SupplierDataContract>>>(Channel.SearchSuppliers, request);
            return retVal;
        }
        /// <summary>
        /// Task progression search returns TaskProgressionDataContract items in the aggregate
        /// result.
        /// </summary>
        public Response<AggregateSearchResultDataContract<TaskProgressionDataContract>> SearchTaskProgression(Request<TaskProgressionSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<TaskProgressionSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<TaskProgressionDataContract>>>(Channel.SearchTaskProgression, request);
            return retVal;
        }
        /// <summary>
        /// Third party search, separate from the establishment-scoped third-party search, uses
        /// ThirdPartySearchCriteriaDataContract.
        /// </summary>
        public Response<AggregateSearchResultDataContract<ThirdPartyDataContract>> SearchThirdParties(Request<ThirdPartySearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<ThirdPartySearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ThirdPartyDataContract>>>(Channel.SearchThirdParties, request);
            return retVal;
        }
        /// <summary>
        /// Warning code search is forwarded unchanged like the other searches.
        /// </summary>
        public Response<AggregateSearchResultDataContract<WarningCodeDataContract>> SearchWarningCodes(Request<WarningCodeSearchCriteriaDataContract> request)
        {
            var retVal = Execute<Request<WarningCodeSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<WarningCodeDataContract>>>(Channel.SearchWarningCodes, request);
            return retVal;
        }
        /// <summary>
        /// The only non-search operation here. Its request is typed as
        /// Request&lt;DataContractBase&gt; rather than a specific criteria contract, and its
        /// response wraps EmptyDataContract instead of a search result. It still goes through the
        /// same Execute path, so that helper governs it in the same way as the searches.
        /// </summary>
        public Response<EmptyDataContract> SetDefaultImage(Request<DataContractBase> request)
        {
            var retVal = Execute<Request<DataContractBase>, Response<EmptyDataContract>>(Channel.SetDefaultImage, request);
            return retVal;
        }
    }
}
