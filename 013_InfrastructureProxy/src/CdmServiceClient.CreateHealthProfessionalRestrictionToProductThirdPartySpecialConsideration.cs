/*
 * Implements the create operations of ICdmService on the client side by forwarding each call to
 * the operation of the same name on the ICdmServiceClientChannel reached through the inherited
 * Channel member. Every method follows one pattern: it binds the channel operation as an
 * ExecuteServiceCallDelegate typed by its request and response, then passes that delegate and the
 * untouched request to the inherited Execute helper and returns its result. No method keeps state
 * of its own; Channel and Execute from the base class are the only shared pieces. Each one returns
 * Response<DataContractBase>, whatever concrete data contract was sent.
 */
namespace Infrastructure.Proxy
{
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;

    // ReSharper disable once ClassNeverInstantiated.Global
    internal partial class CdmServiceClient
        : CredentialChannel<ICdmServiceClientChannel>,
          ICdmService
    {
        #region ICdmService Implementation

        /// <summary>
        /// Public, and matching the ICdmService member by name and signature, so it serves as the
        /// implicit interface implementation; renaming it or changing its request type breaks that
        /// link and the class stops compiling as an ICdmService.
        /// </summary>
        public Response<DataContractBase> CreateHealthProfessionalRestriction(Request<HealthProfessionalRestrictionDataContract> request)
        {
            // Converting the method group reads Channel once, here, and ties the delegate to that
            // channel object; the remote operation itself is not called yet, only when Execute
            // invokes the delegate.
            ExecuteServiceCallDelegate<Request<HealthProfessionalRestrictionDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateHealthProfessionalRestriction;
            // The request is handed on unchanged and unchecked, so a null request reaches Execute
            // as null; any error handling or response shaping belongs to Execute, and whatever it
            // returns comes back to the caller as is.
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Same forwarding shape as the method above, with only the contract type and the channel
        /// operation changed; a new create operation can be added by copying this shape.
        /// </summary>
        public Response<DataContractBase> CreateHealthProfessionalSpecialty(Request<HealthProfessionalSpecialtyDataContract> request)
        {
            // The delegate's generic arguments have to be compatible with the channel method's
            // parameter and return types, otherwise the method group conversion fails at compile
            // time; here both sides use HealthProfessionalSpecialtyDataContract.
            ExecuteServiceCallDelegate<Request<HealthProfessionalSpecialtyDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateHealthProfessionalSpecialty;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Adds no logic of its own, so any difference in behaviour between ingredient creation and
        /// the other operations comes from the channel side or from Execute.
        /// </summary>
        public Response<DataContractBase> CreateIngredient(Request<IngredientDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<IngredientDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateIngredient;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateInventory(Request<InventoryDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<InventoryDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateInventory;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateInventoryDevice(Request<InventoryDeviceDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<InventoryDeviceDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateInventoryDevice;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Lab tests and lab test definitions go to two separate channel operations with distinct
        /// contracts, and nothing is shared between the two calls.
        /// </summary>
        public Response<DataContractBase> CreateLabTest(Request<LabTestDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<LabTestDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateLabTest;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateLabTestDefinition(Request<LabTestDefinitionDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<LabTestDefinitionDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateLabTestDefinition;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// List items follow the same path; a response for any of these calls is typed only as
        /// DataContractBase, so callers needing the concrete result have to cast it.
        /// </summary>
        public Response<DataContractBase> CreateListItem(Request<ListItemDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ListItemDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateListItem;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateManufacturer(Request<ManufacturerDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ManufacturerDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateManufacturer;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Mappings and mapping targets are created by separate calls, so this client never groups
        /// them into one request; a caller that needs both sends them in turn.
        /// </summary>
        public Response<DataContractBase> CreateMapping(Request<MappingDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<MappingDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateMapping;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateMappingTarget(Request<MappingTargetDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<MappingTargetDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateMappingTarget;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateMedicalCondition(Request<MedicalConditionDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<MedicalConditionDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateMedicalCondition;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Targets the channel's create-or-update operation; this client passes the card request
        /// through without deciding between creating and updating.
        /// </summary>
        public Response<DataContractBase> CreateOrUpdateCompleteCard(Request<CardDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<CardDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateOrUpdateCompleteCard;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// The recipe and its ingredients travel in a single CompoundRecipeDataContract request and
        /// one channel call, not one call per ingredient.
        /// </summary>
        public Response<DataContractBase> CreateOrUpdateCompoundRecipeAndIngredients(Request<CompoundRecipeDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<CompoundRecipeDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateOrUpdateCompoundRecipeAndIngredients;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Nothing in the request is changed to reflect the mode in the method name; it is
        /// forwarded exactly like every other operation here.
        /// </summary>
        public Response<DataContractBase> CreateOrUpdateHealthProfessionalLicenseInSilentMode(Request<HealthProfessionalLicenseDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<HealthProfessionalLicenseDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateOrUpdateHealthProfessionalLicenseInSilentMode;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Pack, pack configuration, pack size, pack coverage and pack unit each map to their own
        /// channel operation, so each of these records is created by a separate round trip.
        /// </summary>
        public Response<DataContractBase> CreatePack(Request<PackDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<PackDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreatePack;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreatePackConfiguration(Request<PackConfigurationDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<PackConfigurationDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreatePackConfiguration;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreatePackSize(Request<PackSizeDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<PackSizeDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreatePackSize;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreatePackThirdPartyCoverage(Request<PackThirdPartyCoverageDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<PackThirdPartyCoverageDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreatePackThirdPartyCoverage;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreatePackUnit(Request<PackUnitDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<PackUnitDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreatePackUnit;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateParameter(Request<ParameterDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ParameterDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateParameter;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Prices and prices by quantity use different contracts and different channel operations,
        /// even though both return the same Response&lt;DataContractBase&gt; shape.
        /// </summary>
        public Response<DataContractBase> CreatePrice(Request<PriceDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<PriceDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreatePrice;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreatePriceByQuantity(Request<PriceByQuantityDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<PriceByQuantityDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreatePriceByQuantity;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Pricing grids and pricing policies are likewise forwarded one per call, each with its
        /// own request type.
        /// </summary>
        public Response<DataContractBase> CreatePricingGrid(Request<PricingGridDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<PricingGridDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreatePricingGrid;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreatePricingPolicy(Request<PricingPolicyDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<PricingPolicyDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreatePricingPolicy;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Creates the product record only; identifiers, images, ingredients and classifications
        /// have their own methods below and are not sent as part of this request.
        /// </summary>
        public Response<DataContractBase> CreateProduct(Request<ProductDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProduct;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateProductCategory(Request<ProductCategoryDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductCategoryDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductCategory;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateProductClassification(Request<ProductClassificationDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductClassificationDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductClassification;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Each product sub-record from here down is forwarded through the same
        /// delegate-then-Execute pair, so a change to the calling pattern has to be repeated in
        /// every method.
        /// </summary>
        public Response<DataContractBase> CreateProductConfiguration(Request<ProductConfigurationDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductConfigurationDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductConfiguration;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateProductIdentifier(Request<ProductIdentifierDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductIdentifierDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductIdentifier;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateProductImage(Request<ProductImageDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductImageDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductImage;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateProductIngredient(Request<ProductIngredientDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductIngredientDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductIngredient;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// The personalized product contract is passed straight on, like the rest; no
        /// personalization is applied on the client side.
        /// </summary>
        public Response<DataContractBase> CreateProductPersonalized(Request<ProductPersonalizedDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductPersonalizedDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductPersonalized;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateProductSig(Request<ProductSigDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductSigDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductSig;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Third-party coverage, program and special consideration for products are three distinct
        /// channel operations, each with its own contract type.
        /// </summary>
        public Response<DataContractBase> CreateProductThirdPartyCoverage(Request<ProductThirdPartyCoverageDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductThirdPartyCoverageDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductThirdPartyCoverage;
            return Execute(invokeMethod, request);
        }

        public Response<DataContractBase> CreateProductThirdPartyProgram(Request<ProductThirdPartyProgramDataContract> request)
        {
            ExecuteServiceCallDelegate<Request<ProductThirdPartyProgramDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductThirdPartyProgram;
            return Execute(invokeMethod, request);
        }

        /// <summary>
        /// Last forwarding method in the region; like the others it returns Execute's response
        /// without inspecting it.
        /// </summary>
        public Response<DataContractBase> CreateProductThirdPartySpecialConsideration(Request<ProductThirdPartySpecialConsiderationDataContract> request)
        {
            // Binds the channel operation for third-party special considerations; if the channel
            // interface renames or re-types this operation, only this line and the method
            // signature need to follow.
            ExecuteServiceCallDelegate<Request<ProductThirdPartySpecialConsiderationDataContract>, Response<DataContractBase>> invokeMethod = Channel.CreateProductThirdPartySpecialConsideration;
            return Execute(invokeMethod, request);
        }

        #endregion
    }
}
