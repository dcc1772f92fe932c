using Infrastructure.Common;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// The pharmacy cdm service request & response client.
    /// </summary>
    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IPharmacyCdmService
    {
        #region IPharmacyCdmService

        #region Third-Party Special Consideration

        /// <summary>
        /// Search specified third-party special considerations.
        /// </summary>
        /// <param name="request">The criteria to be searched.</param>
        /// <returns>The result of the search.</returns>
        public Response<AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>> SearchThirdPartySpecialConsideration( Request<ThirdPartySpecialConsiderationSearchCriteriaDataContract> request )
        {
            // Every method in this client has the same shape: it hands the matching operation on
            // Channel to Execute together with the request, and returns whatever Execute produces.
            // The explicit type arguments must match the operation's request and response types
            // exactly, or the method group will not convert to the delegate Execute expects. Keep
            // that pairing when adding or changing an operation here.
            return Execute<Request<ThirdPartySpecialConsiderationSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>>>(Channel.SearchThirdPartySpecialConsideration, request);
        }

        #endregion

        #region Device

        /// <summary>
        /// Set user cyvivex access.
        /// </summary>
        /// <param name="request">The set user cyvivex data.</param>
        /// <returns>Nothing</returns>
        public Response<EmptyDataContract> SetUserCyvivexAccess( Request<SetUserCyvivexAccessDataContract> request )
        {
            // The response carries EmptyDataContract, so a caller learns only whatever the
            // Response wrapper itself reports. No payload comes back about the access that was
            // set.
            return Execute<Request<SetUserCyvivexAccessDataContract>, Response<EmptyDataContract>>(Channel.SetUserCyvivexAccess, request);
        }

        #endregion

        #region Recover

        /// <summary>
        /// Recover a deleted record.
        /// </summary>
        /// <param name="request">The parameters.</param>
        /// <returns>The number of updated records.</returns>
        public Response<int> Undelete( Request<UndeleteDataContract> request )
        {
            // This is the only operation here whose response payload is a plain int rather than a
            // data contract. Callers read the count directly from the response instead of from a
            // contract object.
            return Execute<Request<UndeleteDataContract>, Response<int>>(Channel.Undelete, request);
        }

        #endregion

        #region Update

        /// <summary>
        /// Update a specific application user.
        /// </summary>
        /// <param name="request">The application user data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateApplicationUser( Request<ApplicationUserDataContract> request )
        {
            // The declared response payload is DataContractBase, not ApplicationUserDataContract.
            // Callers get back only what the base contract type exposes, and not the updated user.
            return Execute<Request<ApplicationUserDataContract>, Response<DataContractBase>>(Channel.UpdateApplicationUser, request);
        }

        /// <summary>
        /// Update a specific application user disclaimer.
        /// </summary>
        /// <param name="request">The data for the user and disclaimer.</param>
        /// <returns>Nothing</returns>
        public Response<EmptyDataContract> UpdateApplicationUserDisclaimer( Request<ApplicationUserAcceptedDisclaimerDataContract> request )
        {
            // This has the same EmptyDataContract response shape as SetUserCyvivexAccess. Callers get
            // no payload back beyond the Response wrapper.
            return Execute<Request<ApplicationUserAcceptedDisclaimerDataContract>, Response<EmptyDataContract>>(Channel.UpdateApplicationUserDisclaimer, request);
        }

        /// <summary>
        /// Update a specific compound recipe.
        /// </summary>
        /// <param name="request">The compound recipe data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateCompoundRecipe( Request<CompoundRecipeDataContract> request )
        {
            return Execute<Request<CompoundRecipeDataContract>, Response<DataContractBase>>(Channel.UpdateCompoundRecipe, request);
        }

        /// <summary>
        /// Update a specific compound recipe ingredient.
        /// </summary>
        /// <param name="request">The compound recipe ingredient data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateCompoundRecipeIngredient( Request<CompoundRecipeIngredientDataContract> request )
        {
            return Execute<Request<CompoundRecipeIngredientDataContract>, Response<DataContractBase>>(Channel.UpdateCompoundRecipeIngredient, request);
        }

        /// <summary>
        /// Update a specific configuration.
        /// </summary>
        /// <param name="request">The configuration data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateConfiguration( Request<ConfigurationDataContract> request )
        {
            return Execute<Request<ConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdateConfiguration, request);
        }

        /// <summary>
        /// Update a specific device.
        /// </summary>
        /// <param name="request">The device data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateDevice( Request<DeviceDataContract> request )
        {
            return Execute<Request<DeviceDataContract>, Response<DataContractBase>>(Channel.UpdateDevice, request);
        }

        /// <summary>
        /// Update a specific establishment.
        /// </summary>
        /// <param name="request">The establishment data contract.</param>
        /// <returns>The number of affected records and establishment data contract.</returns>
        public Response<EstablishmentDataContract> UpdateEstablishment( Request<EstablishmentDataContract> request )
        {
            // Unlike most updates here, the response is typed as the full
            // EstablishmentDataContract. Callers can take the returned contract in place of the
            // one they sent.
            return Execute<Request<EstablishmentDataContract>, Response<EstablishmentDataContract>>(Channel.UpdateEstablishment, request);
        }

        /// <summary>
        /// Update a specific establishment and the third party data.
        /// </summary>
        /// <param name="request">The establishment data contract.</param>
        /// <returns>The number of affected records and establishment data contract.</returns>
        public Response<EstablishmentDataContract> UpdateEstablishmentAndThirdParty( Request<EstablishmentDataContract> request )
        {
            // This shares its request and response types with UpdateEstablishment and differs only
            // in the channel operation it calls. Swapping the method group would still compile, so
            // check that the name matches the operation.
            return Execute<Request<EstablishmentDataContract>, Response<EstablishmentDataContract>>(Channel.UpdateEstablishmentAndThirdParty, request);
        }

        /// <summary>
        /// Update a specific external provider configuration.
        /// </summary>
        /// <param name="request">The external provider configuration data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateExternalProviderConfiguration( Request<ExternalProviderConfigurationDataContract> request )
        {
            return Execute<Request<ExternalProviderConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdateExternalProviderConfiguration, request);
        }

        /// <summary>
        /// Update a specific health professional license.
        /// </summary>
        /// <param name="request">The healthProfessional license data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateHealthProfessionalLicense( Request<HealthProfessionalLicenseDataContract> request )
        {
            return Execute<Request<HealthProfessionalLicenseDataContract>, Response<DataContractBase>>(Channel.UpdateHealthProfessionalLicense, request);
        }

        /// <summary>
        /// Update a specific health professional third party.
        /// </summary>
        /// <param name="request">The healthProfessional third party data contract.</param>
        /// <returns>The number of affected records and healthProfessional third party data contract.</returns>
        public Response<HealthProfessionalThirdPartyDataContract> UpdateHealthProfessionalThirdParty( Request<HealthProfessionalThirdPartyDataContract> request )
        {
            // The response is typed as the third-party contract itself, like the establishment
            // updates, rather than DataContractBase.
            return Execute<Request<HealthProfessionalThirdPartyDataContract>, Response<HealthProfessionalThirdPartyDataContract>>(Channel.UpdateHealthProfessionalThirdParty, request);
        }

        /// <summary>
        /// Update the health professional and the third party data.
        /// </summary>
        /// <param name="request">The health professional data contract.</param>
        /// <returns>The number of affected records and health professional data contract.</returns>
        public Response<HealthProfessionalDataContract> UpdateHealthProfessionalWithThirdParty( Request<HealthProfessionalDataContract> request )
        {
            // The request is a whole HealthProfessionalDataContract, not the third-party contract
            // used by UpdateHealthProfessionalThirdParty. The two are separate operations on the
            // channel.
            return Execute<Request<HealthProfessionalDataContract>, Response<HealthProfessionalDataContract>>(Channel.UpdateHealthProfessionalWithThirdParty, request);
        }

        /// <summary>
        /// Update a specific inventory.
        /// </summary>
        /// <param name="request">The inventory data contract.</param>
        /// <returns>Nothing.</returns>
        public Response<EmptyDataContract> UpdateInventory( Request<UpdateInventoryDataContract[]> request )
        {
            // This is the only update that takes an array in one request, so a batch of inventory
            // rows travels in a single call. Nothing in this method checks for a null or empty
            // array. Whatever happens in that case is decided by Execute or by the remote
            // operation.
            return Execute<Request<UpdateInventoryDataContract[]>, Response<EmptyDataContract>>(Channel.UpdateInventory, request);
        }

        /// <summary>
        /// Update a specific inventory's is favorite.
        /// </summary>
        /// <param name="request">The inventory and is favorite data contract.</param>
        /// <returns>Nothing.</returns>
        public Response<EmptyDataContract> UpdateIsFavorite( Request<UpdateInventoryIsFavoriteDataContract> request )
        {
            // The request type differs from UpdateInventory's, and it holds a single contract
            // rather than an array.
            return Execute<Request<UpdateInventoryIsFavoriteDataContract>, Response<EmptyDataContract>>(Channel.UpdateIsFavorite, request);
        }

        /// <summary>
        /// Update a specific lab test.
        /// </summary>
        /// <param name="request">The lab test data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateLabTest( Request<LabTestDataContract> request )
        {
            // UpdateLabTest and UpdateLabTestDefinition use distinct contract types. A lab test
            // contract cannot be passed to the definition operation by mistake.
            return Execute<Request<LabTestDataContract>, Response<DataContractBase>>(Channel.UpdateLabTest, request);
        }

        /// <summary>
        /// Update a specific lab test definition.
        /// </summary>
        /// <param name="request">The lab test definition data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateLabTestDefinition( Request<LabTestDefinitionDataContract> request )
        {
            return Execute<Request<LabTestDefinitionDataContract>, Response<DataContractBase>>(Channel.UpdateLabTestDefinition, request);
        }

        /// <summary>
        /// Update a specific pack.
        /// </summary>
        /// <param name="request">The pack data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdatePack( Request<PackDataContract> request )
        {
            // Pack, pack configuration and pack size each have their own contract and channel
            // operation. All three return only DataContractBase.
            return Execute<Request<PackDataContract>, Response<DataContractBase>>(Channel.UpdatePack, request);
        }

        /// <summary>
        /// Update a specific pack configuration.
        /// </summary>
        /// <param name="request">The pack configuration data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdatePackConfiguration( Request<PackConfigurationDataContract> request )
        {
            return Execute<Request<PackConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdatePackConfiguration, request);
        }

        /// <summary>
        /// Update a specific pack size.
        /// </summary>
        /// <param name="request">The pack size data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdatePackSize( Request<PackSizeDataContract> request )
        {
            return Execute<Request<PackSizeDataContract>, Response<DataContractBase>>(Channel.UpdatePackSize, request);
        }

        /// <summary>
        /// Update a specific price.
        /// </summary>
        /// <param name="request">The price data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdatePrice( Request<PriceDataContract> request )
        {
            return Execute<Request<PriceDataContract>, Response<DataContractBase>>(Channel.UpdatePrice, request);
        }

        /// <summary>
        /// Update a specific product.
        /// </summary>
        /// <param name="request">The product data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateProduct( Request<ProductDataContract> request )
        {
            // The product, product category, product configuration and product identifier updates
            // all follow the DataContractBase response shape. They differ only in the request
            // contract and the channel operation.
            return Execute<Request<ProductDataContract>, Response<DataContractBase>>(Channel.UpdateProduct, request);
        }

        /// <summary>
        /// Update a specific product category.
        /// </summary>
        /// <param name="request">The product category data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateProductCategory( Request<ProductCategoryDataContract> request )
        {
            return Execute<Request<ProductCategoryDataContract>, Response<DataContractBase>>(Channel.UpdateProductCategory, request);
        }

        /// <summary>
        /// Update a specific product configuration.
        /// </summary>
        /// <param name="request">The product configuration data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateProductConfiguration( Request<ProductConfigurationDataContract> request )
        {
            return Execute<Request<ProductConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdateProductConfiguration, request);
        }

        /// <summary>
        /// Update a specific product identifier.
        /// </summary>
        /// <param name="request">The product identifier data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateProductIdentifier( Request<ProductIdentifierDataContract> request )
        {
            return Execute<Request<ProductIdentifierDataContract>, Response<DataContractBase>>(Channel.UpdateProductIdentifier, request);
        }

        /// <summary>
        /// Update a specific report template.
        /// </summary>
        /// <param name="request">The report template data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateReportTemplate( Request<ReportTemplateDataContract> request )
        {
            return Execute<Request<ReportTemplateDataContract>, Response<DataContractBase>>(Channel.UpdateReportTemplate, request);
        }

        /// <summary>
        /// Update a specific tenant module.
        /// </summary>
        /// <param name="request">The tenant module data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateTenantModule( Request<TenantModuleDataContract> request )
        {
            return Execute<Request<TenantModuleDataContract>, Response<DataContractBase>>(Channel.UpdateTenantModule, request);
        }

        /// <summary>
        /// Update a specific tenant third party configuration.
        /// </summary>
        /// <param name="request">The tenant third party configuration data contract.</param>
        /// <returns>The number of affected records.</returns>
        public Response<DataContractBase> UpdateTenantThirdPartyConfiguration( Request<TenantThirdPartyConfigurationDataContract> request )
        {
            // This is the last operation of the Update region. A new IPharmacyCdmService operation
            // needs a matching member on IPharmacyCdmServiceClientChannel, which the Channel.X
            // method group reference relies on, as well as a forwarding method in this class.
            return Execute<Request<TenantThirdPartyConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdateTenantThirdPartyConfiguration, request);
        }

        #endregion Update

        #endregion
    }
}
