/*
 * Client-side proxy for the pharmacy CDM service operations. Each method hands a typed request to
 * the inherited Execute, together with the matching operation of this.Channel, and returns
 * whatever Execute yields unchanged. No method here inspects, validates or alters a request or
 * response, so any shared call handling comes from the CredentialChannel base, which is built from
 * the call-manager factory and credential provider given to the constructor. The methods share no
 * state beyond the inherited Channel and Endpoint, and the code requires no order of calls among
 * them.
 */
namespace Infrastructure.Proxy
{
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Common.Interfaces;
    using Infrastructure.Common.Service;
    using Infrastructure.Interface;
    using Infrastructure.DataContract;
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    
    
    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IEndPointAddress, IPharmacyCdmService, IRequestResponseService
    {
        /// <summary>
        /// Both arguments go unchanged to the base constructor and the body adds no setup. The call
        /// manager arrives as a factory rather than an instance, so the base decides when to
        /// produce one.
        /// </summary>
        public PharmacyCdmServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential) : 
                base(serviceCallManagerFactory, serviceCredential)
        {
        }
        
        /// <summary>
        /// The property stores no address of its own: the getter and the setter both go straight to
        /// this.Endpoint.Address, so a value written here is the one the base endpoint holds.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get
            {
                return this.Endpoint.Address;
            }
            // Assigning replaces the address on the inherited Endpoint object itself, so any code
            // that reads that endpoint sees the new value, not only this property.
            set
            {
                this.Endpoint.Address = value;
            }
        }
        
        /// <summary>
        /// This shows the pattern every operation below repeats: this.Channel is read once when the
        /// method group becomes a delegate, so Execute receives an operation bound to that channel
        /// object plus the untouched request.
        /// </summary>
        public Response<EmptyDataContract> ActivateCompoundRecipe(Request<CompoundRecipeActivationDataContract> request)
        {
            // The explicit type arguments fix both the request and the response type, so the
            // channel method must take Request<CompoundRecipeActivationDataContract> and return
            // Response<EmptyDataContract>. If the contract signature changes, this line stops
            // compiling instead of failing at run time.
            return this.Execute<Request<CompoundRecipeActivationDataContract>, Response<EmptyDataContract>>(this.Channel.ActivateCompoundRecipe, request);
        }
        
        /// <summary>
        /// The request carries only a Guid, and the EmptyDataContract response carries no payload,
        /// so a caller can only learn from the Response wrapper itself how the call went.
        /// </summary>
        public Response<EmptyDataContract> ActivateDeactivationPack(Request<Guid> request)
        {
            return this.Execute<Request<Guid>, Response<EmptyDataContract>>(this.Channel.ActivateDeactivationPack, request);
        }
        
        /// <summary>
        /// The string array in the response is passed back exactly as Execute returns it. Nothing
        /// here checks its length against the number of devices requested.
        /// </summary>
        public Response<string[]> BatchCreateInventoryDevices(Request<BatchCreateInventoryDeviceDataContract> request)
        {
            return this.Execute<Request<BatchCreateInventoryDeviceDataContract>, Response<string[]>>(this.Channel.BatchCreateInventoryDevices, request);
        }
        
        /// <summary>
        /// The result is a plain int inside the Response, forwarded without interpretation. This
        /// proxy puts no meaning on zero or negative values.
        /// </summary>
        public Response<int> BatchUpdate(Request<ProductBatchUpdateDataContract> request)
        {
            return this.Execute<Request<ProductBatchUpdateDataContract>, Response<int>>(this.Channel.BatchUpdate, request);
        }
        
        /// <summary>
        /// The list element type must match the channel contract exactly, because List&lt;T&gt;
        /// gets no variance conversion in the explicit generic arguments.
        /// </summary>
        public Response<List<ProductBatchUpdateResultDataContract>> BatchUpdateSearch(Request<BatchUpdateSearchDataContract> request)
        {
            return this.Execute<Request<BatchUpdateSearchDataContract>, Response<List<ProductBatchUpdateResultDataContract>>>(this.Channel.BatchUpdateSearch, request);
        }
        
        /// <summary>
        /// This method and the two after it take the same PricingCalculationDataContract and return
        /// the same result type. They differ only in which channel operation is bound, so the same
        /// request object can be sent to any of the three.
        /// </summary>
        public Response<PricingCalculationResultDataContract> CalculatePricing(Request<PricingCalculationDataContract> request)
        {
            return this.Execute<Request<PricingCalculationDataContract>, Response<PricingCalculationResultDataContract>>(this.Channel.CalculatePricing, request);
        }
        
        /// <summary>
        /// The shape matches CalculatePricing, but the bound operation is
        /// Channel.CalculatePricingRamqPmp, so only the server-side operation differs.
        /// </summary>
        public Response<PricingCalculationResultDataContract> CalculatePricingRamqPmp(Request<PricingCalculationDataContract> request)
        {
            return this.Execute<Request<PricingCalculationDataContract>, Response<PricingCalculationResultDataContract>>(this.Channel.CalculatePricingRamqPmp, request);
        }
        
        /// <summary>
        /// The shape matches CalculatePricing, but the bound operation is
        /// Channel.CalculatePricingRamqPpb.
        /// </summary>
        public Response<PricingCalculationResultDataContract> CalculatePricingRamqPpb(Request<PricingCalculationDataContract> request)
        {
            return this.Execute<Request<PricingCalculationDataContract>, Response<PricingCalculationResultDataContract>>(this.Channel.CalculatePricingRamqPpb, request);
        }
        
        /// <summary>
        /// The request is typed as the DataContractBase base class, so any derived contract
        /// compiles here. The answer comes back as a bool in the Response.
        /// </summary>
        public Response<bool> CanResetToDefaultCompoundRecipe(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<bool>>(this.Channel.CanResetToDefaultCompoundRecipe, request);
        }
        
        /// <summary>
        /// This mirrors CanResetToDefaultCompoundRecipe, but it binds the ingredient-level
        /// operation of the channel.
        /// </summary>
        public Response<bool> CanResetToDefaultCompoundRecipeIngredient(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<bool>>(this.Channel.CanResetToDefaultCompoundRecipeIngredient, request);
        }
        
        /// <summary>
        /// Both the input and the output are typed as DataContractBase. Callers that need a
        /// concrete type must cast the returned data themselves.
        /// </summary>
        public Response<DataContractBase> CopyCompoundRecipe(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<DataContractBase>>(this.Channel.CopyCompoundRecipe, request);
        }
        
        /// <summary>
        /// The response type differs from the request type: an ApplicationUserDataContract goes in
        /// and a creation-result contract comes back.
        /// </summary>
        public Response<ApplicationUserCreationResultDataContract> CreateApplicationUser(Request<ApplicationUserDataContract> request)
        {
            return this.Execute<Request<ApplicationUserDataContract>, Response<ApplicationUserCreationResultDataContract>>(this.Channel.CreateApplicationUser, request);
        }
        
        /// <summary>
        /// The EmptyDataContract response means that success or failure can be read only from the
        /// Response wrapper.
        /// </summary>
        public Response<EmptyDataContract> CreateApplicationUserDisclaimer(Request<ApplicationUserAcceptedDisclaimerDataContract> request)
        {
            return this.Execute<Request<ApplicationUserAcceptedDisclaimerDataContract>, Response<EmptyDataContract>>(this.Channel.CreateApplicationUserDisclaimer, request);
        }
        
        /// <summary>
        /// Like most Create methods in this proxy, it returns the created item only as
        /// DataContractBase, not as a CatalogDataContract.
        /// </summary>
        public Response<DataContractBase> CreateCatalog(Request<CatalogDataContract> request)
        {
            return this.Execute<Request<CatalogDataContract>, Response<DataContractBase>>(this.Channel.CreateCatalog, request);
        }
        
        public Response<DataContractBase> CreateCompoundRecipe(Request<CompoundRecipeDataContract> request)
        {
            return this.Execute<Request<CompoundRecipeDataContract>, Response<DataContractBase>>(this.Channel.CreateCompoundRecipe, request);
        }
        
        public Response<DataContractBase> CreateCompoundRecipeIngredient(Request<CompoundRecipeIngredientDataContract> request)
        {
            return this.Execute<Request<CompoundRecipeIngredientDataContract>, Response<DataContractBase>>(this.Channel.CreateCompoundRecipeIngredient, request);
        }
        
        public Response<DataContractBase> CreateConfiguration(Request<ConfigurationDataContract> request)
        {
            return this.Execute<Request<ConfigurationDataContract>, Response<DataContractBase>>(this.Channel.CreateConfiguration, request);
        }
        
        public Response<DataContractBase> CreateDevice(Request<DeviceDataContract> request)
        {
            return this.Execute<Request<DeviceDataContract>, Response<DataContractBase>>(this.Channel.CreateDevice, request);
        }
        
        public Response<DataContractBase> CreateDeviceConfiguration(Request<DeviceConfigurationDataContract> request)
        {
            return this.Execute<Request<DeviceConfigurationDataContract>, Response<DataContractBase>>(this.Channel.CreateDeviceConfiguration, request);
        }
        
        /// <summary>
        /// Unlike most Create methods here, the response uses the same EstablishmentDataContract
        /// type as the request, so a caller gets back a full establishment contract.
        /// </summary>
        public Response<EstablishmentDataContract> CreateEstablishment(Request<EstablishmentDataContract> request)
        {
            return this.Execute<Request<EstablishmentDataContract>, Response<EstablishmentDataContract>>(this.Channel.CreateEstablishment, request);
        }
        
        /// <summary>
        /// This method shares its request and response types with CreateEstablishment, so swapping
        /// the two compiles cleanly. Only the bound channel operation tells them apart.
        /// </summary>
        public Response<EstablishmentDataContract> CreateEstablishmentAndThirdParty(Request<EstablishmentDataContract> request)
        {
            return this.Execute<Request<EstablishmentDataContract>, Response<EstablishmentDataContract>>(this.Channel.CreateEstablishmentAndThirdParty, request);
        }
        
        public Response<DataContractBase> CreateExternalProviderConfiguration(Request<ExternalProviderConfigurationDataContract> request)
        {
            return this.Execute<Request<ExternalProviderConfigurationDataContract>, Response<DataContractBase>>(this.Channel.CreateExternalProviderConfiguration, request);
        }
        
        /// <summary>
        /// Like CreateEstablishment, it returns the full contract type, here
        /// HealthProfessionalDataContract, rather than DataContractBase.
        /// </summary>
        public Response<HealthProfessionalDataContract> CreateHealthProfessional(Request<HealthProfessionalDataContract> request)
        {
            return this.Execute<Request<HealthProfessionalDataContract>, Response<HealthProfessionalDataContract>>(this.Channel.CreateHealthProfessional, request);
        }
        
        public Response<DataContractBase> CreateHealthProfessionalLicense(Request<HealthProfessionalLicenseDataContract> request)
        {
            return this.Execute<Request<HealthProfessionalLicenseDataContract>, Response<DataContractBase>>(this.Channel.CreateHealthProfessionalLicense, request);
        }
        
        public Response<HealthProfessionalThirdPartyDataContract> CreateHealthProfessionalThirdParty(Request<HealthProfessionalThirdPartyDataContract> request)
        {
            return this.Execute<Request<HealthProfessionalThirdPartyDataContract>, Response<HealthProfessionalThirdPartyDataContract>>(this.Channel.CreateHealthProfessionalThirdParty, request);
        }
        
        /// <summary>
        /// The response is EmptyDataContract, unlike the other Create calls that return
        /// DataContractBase, so this call gives back no created item.
        /// </summary>
        public Response<EmptyDataContract> CreateInventory(Request<InventoryDataContract> request)
        {
            return this.Execute<Request<InventoryDataContract>, Response<EmptyDataContract>>(this.Channel.CreateInventory, request);
        }
        
        public Response<DataContractBase> CreateLabTest(Request<LabTestDataContract> request)
        {
            return this.Execute<Request<LabTestDataContract>, Response<DataContractBase>>(this.Channel.CreateLabTest, request);
        }
        
        public Response<DataContractBase> CreateLabTestDefinition(Request<LabTestDefinitionDataContract> request)
        {
            return this.Execute<Request<LabTestDefinitionDataContract>, Response<DataContractBase>>(this.Channel.CreateLabTestDefinition, request);
        }
        
        /// <summary>
        /// A single CardDataContract goes out, and whether it is created or updated is left to the
        /// service operation. This proxy makes no such choice.
        /// </summary>
        public Response<DataContractBase> CreateOrUpdateCompleteCard(Request<CardDataContract> request)
        {
            return this.Execute<Request<CardDataContract>, Response<DataContractBase>>(this.Channel.CreateOrUpdateCompleteCard, request);
        }
        
        public Response<DataContractBase> CreateOrUpdateCompoundRecipeAndIngredients(Request<CompoundRecipeDataContract> request)
        {
            return this.Execute<Request<CompoundRecipeDataContract>, Response<DataContractBase>>(this.Channel.CreateOrUpdateCompoundRecipeAndIngredients, request);
        }
        
        /// <summary>
        /// The plural ConfigurationsDataContract is sent as one request and the reply carries no
        /// data, so there is no result for each configuration.
        /// </summary>
        public Response<EmptyDataContract> CreateOrUpdateConfigurations(Request<ConfigurationsDataContract> request)
        {
            return this.Execute<Request<ConfigurationsDataContract>, Response<EmptyDataContract>>(this.Channel.CreateOrUpdateConfigurations, request);
        }
        
        /// <summary>
        /// The same license contract type as CreateHealthProfessionalLicense is sent, but it is
        /// bound to the channel's InSilentMode operation.
        /// </summary>
        public Response<DataContractBase> CreateOrUpdateHealthProfessionalLicenseInSilentMode(Request<HealthProfessionalLicenseDataContract> request)
        {
            return this.Execute<Request<HealthProfessionalLicenseDataContract>, Response<DataContractBase>>(this.Channel.CreateOrUpdateHealthProfessionalLicenseInSilentMode, request);
        }
        
        public Response<DataContractBase> CreateOrUpdateInSilenceModeProductCategory(Request<ProductCategoryDataContract> request)
        {
            return this.Execute<Request<ProductCategoryDataContract>, Response<DataContractBase>>(this.Channel.CreateOrUpdateInSilenceModeProductCategory, request);
        }
        
        /// <summary>
        /// The request type is specific to this operation, and the result comes back only as
        /// DataContractBase.
        /// </summary>
        public Response<DataContractBase> CreateOrUpdateInventoryByUpc(Request<CreateOrUpdateInventoryByUpcDataContract> request)
        {
            return this.Execute<Request<CreateOrUpdateInventoryByUpcDataContract>, Response<DataContractBase>>(this.Channel.CreateOrUpdateInventoryByUpc, request);
        }
        
        /// <summary>
        /// This is the last operation, and it follows the same pattern: the request goes unchanged
        /// to Execute with Channel.CreatePack, and the base-typed Response comes back as returned.
        /// </summary>
        public Response<DataContractBase> CreatePack(Request<PackDataContract> request)
        {
            return this.Execute<Request<PackDataContract>, Response<DataContractBase>>(this.Channel.CreatePack, request);
        }
    }
}
