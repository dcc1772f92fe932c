/*
 * Runs the catalog, reference-data, establishment, health-professional, product and third-party
 * searches of IPharmacyCdmService by handing each request to the operation of the same name on the
 * Channel inherited from CredentialChannel. Every method here has the same shape: it turns the
 * channel operation into a delegate, passes that delegate and the unchanged request to the
 * inherited Execute, and returns Execute's response as is. This part of the class keeps no state
 * of its own, so anything done around the remote call is decided by Execute and Channel. Most
 * operations return an AggregateSearchResultDataContract of the found type, while a few return a
 * single contract or a dictionary.
 */
using Infrastructure.DataContract.CDM;



namespace Infrastructure.Proxy
{
    using System.Collections.Generic;

    using Infrastructure.Common.Service;
    using Infrastructure.DataContract.Message;
    using Infrastructure.DataContract.Search;
    using Infrastructure.Interface;

    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IPharmacyCdmService
    {
        /// <summary>
        /// Channel here and this.Channel in the other methods name the same inherited property.
        /// Passing Channel.SearchCatalog as a method group reads Channel once, when the delegate is
        /// created and before Execute runs, so the delegate stays bound to that channel instance
        /// even if the property would later return a different one.
        /// </summary>
        public Response<AggregateSearchResultDataContract<CatalogDataContract>> SearchCatalog(Request<ReadCatalogDataContract> request)
        {
            return Execute(Channel.SearchCatalog, request);
        }

        public Response<AggregateSearchResultDataContract<CategoryThirdPartyDataContract>> SearchCategoryThirdParty(Request<CategoryThirdPartySearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchCategoryThirdParty, request);
        }

        public Response<AggregateSearchResultDataContract<ClassificationDataContract>> SearchClassifications(Request<ClassificationSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchClassifications, request);
        }

        public Response<AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract>> SearchClinicalServiceSubType(Request<ClinicalServiceSubTypeSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchClinicalServiceSubType, request);
        }

        public Response<AggregateSearchResultDataContract<CommunicationResponseCodeDataContract>> SearchCommunicationResponseCode(Request<CommunicationResponseCodeSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchCommunicationResponseCode, request);
        }

        public Response<AggregateSearchResultDataContract<CompoundRecipeDataContract>> SearchCompoundRecipe(Request<CompoundRecipeSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchCompoundRecipe, request);
        }

        /// <summary>
        /// Unlike the aggregate searches, this returns one EstablishmentDataContract. Because
        /// Execute's result is returned unchanged, this signature must stay in step with both the
        /// interface member and the channel operation.
        /// </summary>
        public Response<EstablishmentDataContract> SearchEstablishmentAndThirdParty(Request<SearchEstablishmentThirdPartDataContract> request)
        {
            return Execute(this.Channel.SearchEstablishmentAndThirdParty, request);
        }

        public Response<AggregateSearchResultDataContract<EstablishmentDataContract>> SearchEstablishments(Request<EstablishmentSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchEstablishments, request);
        }

        public Response<AggregateSearchResultDataContract<FormDataContract>> SearchForms(Request<FormSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchForms, request);
        }

        /// <summary>
        /// SearchGeneric and SearchProduct return the same ProductSearchResultDataContract
        /// aggregate but take different criteria types, so each one forwards to its own channel
        /// operation.
        /// </summary>
        public Response<AggregateSearchResultDataContract<ProductSearchResultDataContract>> SearchGeneric(Request<ProductSearchGenericCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchGeneric, request);
        }

        public Response<AggregateSearchResultDataContract<HealthProfessionalDataContract>> SearchHealthProfessional(Request<HealthProfessionalSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchHealthProfessional, request);
        }

        /// <summary>
        /// Like SearchEstablishmentAndThirdParty, this returns a single contract rather than an
        /// aggregate, so callers get no result list to page or count.
        /// </summary>
        public Response<HealthProfessionalDataContract> SearchHealthProfessionalAndThirdParty(Request<SearchHealthProfessionalThirdPartyDataContract> request)
        {
            return Execute(this.Channel.SearchHealthProfessionalAndThirdParty, request);
        }

        public Response<AggregateSearchResultDataContract<IngredientDataContract>> SearchIngredients(Request<IngredientSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchIngredients, request);
        }

        public Response<AggregateSearchResultDataContract<ListItemDataContract>> SearchListItem(Request<ListItemSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchListItem, request);
        }

        public Response<AggregateSearchResultDataContract<ManufacturerDataContract>> SearchManufacturers(Request<ManufacturerSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchManufacturers, request);
        }

        public Response<AggregateSearchResultDataContract<MedicalConditionDataContract>> SearchMedicalConditions(Request<MedicalConditionSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchMedicalConditions, request);
        }

        public Response<AggregateSearchResultDataContract<PackSizeSearchResultsDataContract>> SearchPackSize(Request<PackSizeSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchPackSize, request);
        }

        /// <summary>
        /// The pack search uses its own Cdm-prefixed criteria and result contracts, which are
        /// separate from the types used by SearchPackSize.
        /// </summary>
        public Response<AggregateSearchResultDataContract<CdmPackSearchResultDataContract>> SearchPacks(Request<CdmPackSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchPacks, request);
        }

        public Response<AggregateSearchResultDataContract<PricingPolicyDataContract>> SearchPricingPolicies(Request<PricingPolicySearchCriteriaDataContract> request)
        {
           return Execute(this.Channel.SearchPricingPolicies, request);
        }

        public Response<AggregateSearchResultDataContract<ProductSearchResultDataContract>> SearchProduct(Request<ProductSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchProduct, request);
        }

        /// <summary>
        /// The request carries a plain list of strings instead of a criteria contract. The results
        /// come back grouped in a dictionary, with a list of products under each string key, so a
        /// key can map to several products.
        /// </summary>
        public Response<Dictionary<string, List<ProductDataContract>>> SearchProductByIdentifiers(Request<List<string>> request)
        {
            return Execute(this.Channel.SearchProductByIdentifiers, request);
        }

        public Response<AggregateSearchResultDataContract<ProvinceDataContract>> SearchProvince(Request<ProvinceSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchProvince, request);
        }

        public Response<AggregateSearchResultDataContract<SpecialConsiderationDataContract>> SearchSpecialConsiderations(Request<SpecialConsiderationSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchSpecialConsiderations, request);
        }

        public Response<AggregateSearchResultDataContract<SpecialProgramTypeDataContract>> SearchSpecialProgramTypes(Request<SpecialProgramTypeSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchSpecialProgramTypes, request);
        }

        public Response<AggregateSearchResultDataContract<SpecialProgramDataContract>> SearchSpecialPrograms(Request<SpecialProgramSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchSpecialPrograms, request);
        }

        public Response<AggregateSearchResultDataContract<SupplierDataContract>> SearchSuppliers(Request<SupplierSearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchSuppliers, request);
        }

        /// <summary>
        /// Any new search follows this same pattern, and the matching operation must exist on the
        /// channel type for the method group to compile.
        /// </summary>
        public Response<AggregateSearchResultDataContract<ThirdPartyDataContract>> SearchThirdParties(Request<ThirdPartySearchCriteriaDataContract> request)
        {
            return Execute(this.Channel.SearchThirdParties, request);
        }

    }
}
