using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.CDM.Meta;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Environment;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Security;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract.Error;
using CDM = Infrastructure.DataContract.CDM;
using DataContractClasses = Infrastructure.DataContract.CDM;
using Message = Infrastructure.DataContract.Message;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The operations of the CDM service, as its client calls them on its channel.
    /// Each declares ValidationJalsavanError as its typed fault.
    /// </summary>
    [ServiceContract]
    public interface ICdmService : IRequestResponseService
    {
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ActivateCompoundRecipe(Request<CompoundRecipeActivationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ActivateDeactivationPack(Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductsGroupPackDataContract[]> AddAllGenericToProductsGroup(Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string[]> BatchCreateInventoryDevices(Request<BatchCreateInventoryDeviceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<int> BatchUpdate(Request<ProductBatchUpdateDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<ProductBatchUpdateResultDataContract>> BatchUpdateSearch(Request<BatchUpdateSearchDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingCalculationResultDataContract> CalculatePricing(Request<PricingCalculationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaulCascadeHealthProfessionalMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaulCascadePackMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaulCascadeProductMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultCascadePriceByQuantity(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultCompoundRecipe(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultCompoundRecipeIngredient(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultEstablishment(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultFeeSession(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultHealthProfessional(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultHealthProfessionalConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultHealthProfessionalLicense(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultHealthProfessionalRestriction(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultHealthProfessionalSpecialty(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultPack(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultPackConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultPackSize(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultPackThirdPartyCoverage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultPrice(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultPricingGrid(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultPricingPolicy(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProduct(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductCategory(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductClassification(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductIdentifier(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductImage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductIngredient(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductSig(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductThirdPartyCoverage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductThirdPartyProgram(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductThirdPartySpecialConsideration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultProductWarningCode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultRole(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultRoleAccess(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultSig(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ChangeOwnership(Request<ChangeOwnershipDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string[]> CheckWarningsCreatePrice(Request<PriceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string[]> CheckWarningsCreateProductThirdPartyCoverage(Request<ProductThirdPartyCoverageDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string[]> CheckWarningsUpdatePrice(Request<PriceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string[]> CheckWarningsUpdateProductThirdPartyCoverage(Request<ProductThirdPartyCoverageDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CopyCompoundRecipe(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CopyFeeSession(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CopyPricingGrid(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateAdjudicatorConfiguration(Request<AdjudicatorConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateAdministrationRoute(Request<AdministrationRouteDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateAllergenType(Request<AllergenTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateAllergenTypeDetail(Request<AllergenTypeDetailDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateApplicationNode(Request<ApplicationNodeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserCreationResultDataContract> CreateApplicationUser(Request<ApplicationUserDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateAppointmentType(Request<AppointmentTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateCard(Request<CardDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateCardBeneficiary(Request<CardBeneficiaryDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateChain(Request<ChainDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateClassification(Request<ClassificationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateCodeset(Request<CodesetDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateCommunicationResponseCode(Request<CommunicationResponseCodeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateCompoundRecipe(Request<CompoundRecipeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateCompoundRecipeIngredient(Request<CompoundRecipeIngredientDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateConfiguration(Request<ConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateConfiguredTenant(Request<TenantConfiguredDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateDevice(Request<DeviceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateDispensingOption(Request<DispensingOptionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateDomain(Request<DomainDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract> CreateEstablishment(Request<EstablishmentDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentThirdPartyDataContract> CreateEstablishmentThirdParty(Request<EstablishmentThirdPartyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateEstablishmentType(Request<EstablishmentTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateFeeCode(Request<FeeCodeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateFeeSession(Request<FeeSessionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateForm(Request<FormDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract> CreateHealthProfessional(Request<HealthProfessionalDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateHealthProfessionalConfiguration(Request<HealthProfessionalConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateHealthProfessionalEstablishment(Request<HealthProfessionalEstablishmentDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateHealthProfessionalLicense(Request<HealthProfessionalLicenseDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateHealthProfessionalRestriction(Request<HealthProfessionalRestrictionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateHealthProfessionalSpecialty(Request<HealthProfessionalSpecialtyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateIngredient(Request<IngredientDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateInventory(Request<InventoryDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateInventoryDevice(Request<InventoryDeviceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateLabTest(Request<LabTestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateLabTestDefinition(Request<LabTestDefinitionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateListItem(Request<ListItemDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateManufacturer(Request<ManufacturerDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateMapping(Request<MappingDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateMappingTarget(Request<MappingTargetDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateMedicalCondition(Request<MedicalConditionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateOrUpdateCompleteCard(Request<CardDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateOrUpdateCompoundRecipeAndIngredients(Request<CompoundRecipeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateOrUpdateHealthProfessionalLicenseInSilentMode(Request<HealthProfessionalLicenseDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePack(Request<PackDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePackConfiguration(Request<PackConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePackSize(Request<PackSizeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePackThirdPartyCoverage(Request<PackThirdPartyCoverageDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePackUnit(Request<PackUnitDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateParameter(Request<ParameterDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePrice(Request<PriceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePriceByQuantity(Request<PriceByQuantityDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePricingGrid(Request<PricingGridDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePricingPolicy(Request<PricingPolicyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProduct(Request<ProductDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductCategory(Request<ProductCategoryDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductClassification(Request<ProductClassificationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductConfiguration(Request<ProductConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductIdentifier(Request<ProductIdentifierDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductImage(Request<ProductImageDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductIngredient(Request<ProductIngredientDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductPersonalized(Request<ProductPersonalizedDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductSig(Request<ProductSigDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductThirdPartyCoverage(Request<ProductThirdPartyCoverageDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductThirdPartyProgram(Request<ProductThirdPartyProgramDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductThirdPartySpecialConsideration(Request<ProductThirdPartySpecialConsiderationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductWarningCode(Request<CDM.ProductWarningCodeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductsGroup(Request<CDM.ProductsGroupDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductsGroupPack(Request<CDM.ProductsGroupPackDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProfessionalType(Request<CDM.ProfessionalTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProvince(Request<CDM.ProvinceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateRole(Request<CDM.RoleDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateRoleAccess(Request<CDM.RoleAccessDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateSig(Request<CDM.SigDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateSpecialConsideration(Request<CDM.SpecialConsiderationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateSpecialProgram(Request<CDM.SpecialProgramDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateSpecialProgramType(Request<CDM.SpecialProgramTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateSupplier(Request<CDM.SupplierDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateTaskProgression(Request<CDM.TaskProgressionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateTaskProgressionData(Request<CDM.TaskProgressionDataDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateTaskProgressionDetail(Request<CDM.TaskProgressionDetailDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateTenant(Request<CDM.TenantDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateTenantModule(Request<CDM.TenantModuleDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateTenantThirdPartyConfiguration(Request<CDM.TenantThirdPartyConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateTenantType(Request<CDM.TenantTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateThirdParty(Request<CDM.ThirdPartyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateThirdPartySupplier(Request<CDM.ThirdPartySupplierDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdateHealthProfessionalMeta(Request<CDM.Meta.HealthProfessionalMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdatePackMeta(Request<CDM.Meta.PackMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdatePricingCostGridMeta(Request<CDM.Meta.PricingCostGridMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdatePricingDaysSupplyGridMeta(Request<CDM.Meta.PricingDaysSupplyGridMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdatePricingFixedGridMeta(Request<CDM.Meta.PricingFixedGridMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdatePricingMixedGridMeta(Request<CDM.Meta.PricingMixedGridMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdatePricingProductGridMeta(Request<CDM.Meta.PricingProductGridMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdatePricingQuantityGridMeta(Request<CDM.Meta.PricingQuantityGridMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdatePricingRoundingGridMeta(Request<CDM.Meta.PricingRoundingGridMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdatePricingUnitGridMeta(Request<CDM.Meta.PricingUnitGridMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdateProductMeta(Request<CDM.Meta.ProductMetaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateWarningCode(Request<CDM.WarningCodeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateWorkStation(Request<CDM.WorkStationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CDM.ProductsGroupPackDataContract[]> DecreaseProductsGroupPackPriority(Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteAdjudicatorConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteAdministrationRoute(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<int> DeleteAllPricesByType(Request<PriceType> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteAllergenTypeDetail(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteApplicationNode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteApplicationUser(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteAppointmentType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteCard(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteCardBeneficiary(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteChain(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteClassification(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteCodeset(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteCommunicationResponseCode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteCompoundRecipe(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteCompoundRecipeIngredient(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeleteConfigurations(Request<DataContractBase[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteDevice(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteDispensingOption(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteDomain(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteEstablishment(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteEstablishmentThirdParty(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteEstablishmentType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteFeeCode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteFeeSession(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteForm(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteHealthProfessional(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteHealthProfessionalConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteHealthProfessionalEstablishment(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteHealthProfessionalLicense(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteHealthProfessionalRestriction(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteHealthProfessionalSpecialty(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteIngredient(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteInventory(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteInventoryDevice(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteListItem(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteManufacturer(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteMapping(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteMappingTarget(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteMedicalCondition(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeletePack(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeletePackConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeletePackSize(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeletePackThirdPartyCoverage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeletePackUnit(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteParameter(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeletePrice(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeletePriceByQuantity(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeletePricingGrid(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeletePricingPolicy(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProduct(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductCategory(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductClassification(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductIdentifier(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductImage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductIngredient(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductPersonalized(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductSig(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductThirdPartyCoverage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductThirdPartyProgram(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductThirdPartySpecialConsideration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductWarningCode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductsGroup(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductsGroupPack(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProfessionalType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProvince(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteRole(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteRoleAccess(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteSig(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteSpecialConsideration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteSpecialProgram(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteSpecialProgramType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteSupplier(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteTaskProgression(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteTaskProgressionData(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteTaskProgressionDetail(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteTenant(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteTenantThirdPartyConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteTenantType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteThirdParty(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteThirdPartySupplier(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteWarningCode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteWorkStation(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Guid> Export(Request<ExportDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CommunicationResponseCodeDataContract[]> FindCommunicationResponseCodes(Request<FindCommunicationResponseCodeParametersDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract> GetClinicalServiceSubTypeClaimByThirdParty(Request<GetClinicalServiceSubTypeClaimByThirdPartyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetClinicalServiceSubTypeClaimsResultDataContract> GetClinicalServiceSubTypeClaims(Request<GetClinicalServiceSubTypeClaimsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<Guid>> GetEventsHistoryDistinctUserUniqueIds(Request<CdmReferenceType> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ServerNodeInformation>> GetListOfWorkflowServers(Request<bool> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingQuoteResultsDataContract> GetQuote(Request<PricingQuoteDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Guid> Import(Request<ImportDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductsGroupPackDataContract[]> IncreaseProductsGroupPackPriority(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> IsRamqPpbPrice(Request<ReadPriceForDateDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConsentFormDataContract[]> ListConsentForms(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> ProductIsAnyGeneric(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> ProductIsGenericChangeAllowed(Request<IsGenericChangeAllowedDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AdjudicatorConfigurationDataContract> ReadAdjudicatorConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AdministrationRouteDataContract> ReadAdministrationRoute(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract[]> ReadAllActiveCompoundRecipes(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeResponseDataContract[]> ReadAllActiveCompoundRecipesLight(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AdjudicatorConfigurationDataContract[]> ReadAllAdjudicatorConfigurations(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDataContract[]> ReadAllAllergenTypes(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationNodeDataContract[]> ReadAllApplicationNodes(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadAllApplicationUsersByTenant(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AppointmentTypeDataContract[]> ReadAllAppointmentTypes(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<RoleDataContract>> ReadAllAssignableRoles(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract[]> ReadAllAvalaibleTenantParents(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<RoleAccessDataContract>> ReadAllByCurrentApplicationUser(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadAllByProductCategoriesResultDataContract[]> ReadAllByProductCategories(Request<ReadAllByProductCategoriesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardBeneficiaryDataContract[]> ReadAllCardBeneficiary(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardDataContract[]> ReadAllCards(Request<ReadAllCardDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ChainDataContract[]> ReadAllChains(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CodesetDataContract[]> ReadAllCodeset(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CodesetThirdPartyDataContract[]> ReadAllCodesetThirdParties(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract[]> ReadAllCompoundRecipes(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationDataContract[]> ReadAllConfigurations(Request<ReadAllConfigurationsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationDataContract[]> ReadAllConfigurationsForDevice(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CountryDataContract[]> ReadAllCountries(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceDataContract[]> ReadAllDevices(Request<DeviceReadParamDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<DispensingOptionDataContract>> ReadAllDispensingOption(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string[]> ReadAllDistinctFeeCode(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DomainDataContract[]> ReadAllDomains(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentTypeDataContract[]> ReadAllEstablishmentTypes(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<FeeCodeDataContract>> ReadAllFeeCodeByFeeSession(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<FeeSessionDataContract>> ReadAllFeeSession(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FormDataContract[]> ReadAllForms(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalEstablishmentDataContract[]> ReadAllHealthProfessionalEstablishments(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalLicenseDataContract[]> ReadAllHealthProfessionalLicenses(Request<Guid[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalRestrictionDataContract[]> ReadAllHealthProfessionalRestrictions(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalSpecialtyDataContract[]> ReadAllHealthProfessionalSpecialties(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryDataContract[]> ReadAllInventories(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryDeviceDataContract[]> ReadAllInventoryDevices(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ManufacturerDataContract[]> ReadAllManufacturers(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<MappingTargetDataContract>> ReadAllMappingTargets(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<MappingDataContract>> ReadAllMappings(Request<ReadMappingDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackDataContract[]> ReadAllPack(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackSizeDataContract[]> ReadAllPackSizesByPackUniqueId(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackSizeDataContract[]> ReadAllPackSizesByPackUniqueIds(Request<Guid[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackThirdPartyCoverageDataContract[]> ReadAllPackThirdPartyCoverages(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackUnitDataContract[]> ReadAllPackUnit(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackDataContract[]> ReadAllPacksByProductUniqueIds(Request<Guid[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadAllPharmacistUsersByTenant(Request<ReadAllPharmacistByTenantDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PharmacyLinkNetworkDataContract>> ReadAllPharmacyLinkNetwork(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadAllPharmacyUsersByTenant(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceDataContract[]> ReadAllPrice(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceByQuantityDataContract[]> ReadAllPriceByQuantity(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceDataContract[]> ReadAllPriceWithDefaultAac(Request<ReadPriceForDateDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PricingGridDataContract>> ReadAllPricingGrid(Request<string> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Dictionary<string, StringDataContract>> ReadAllPricingGridFeeCode(Request<string> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string[]> ReadAllPricingMarkUpGrid(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PricingPolicyDataContract>> ReadAllPricingPolicies(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductCategoryDataContract[]> ReadAllProductCategories(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductClassificationDataContract[]> ReadAllProductClassifications(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductConversionKeyDataContract[]> ReadAllProductConversionKeys(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductImageDataContract[]> ReadAllProductImages(Infrastructure.DataContract.Message.Request<System.Guid[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductIngredientDataContract[]> ReadAllProductIngredients(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductSigDataContract[]> ReadAllProductSigs(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartyCoverageDataContract[]> ReadAllProductThirdPartyCoverages(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartyProgramInfoForConversion[]> ReadAllProductThirdPartyProgramForConversion(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartyProgramDataContract[]> ReadAllProductThirdPartyPrograms(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductThirdPartySpecialConsiderationDataContract[]> ReadAllProductThirdPartySpecialConsiderations(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductWarningCodeDataContract[]> ReadAllProductWarningCodes(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductsGroupDataContract[]> ReadAllProductsGroup(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductsGroupPackDataContract[]> ReadAllProductsGroupPack(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProductsGroupDataContract[]> ReadAllProductsGroupWithPacks(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProfessionalTypeDataContract[]> ReadAllProfessionalTypes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ProvinceDataContract[]> ReadAllProvince(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.ApprovedMappingDataContract>> ReadAllRelevantMappingIdentifiers(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ReadAllMappingIdentifiersDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.RoleDataContract>> ReadAllRole(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.RoleAccessDataContract>> ReadAllRoleAccess(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.RoleAccessDataContract>> ReadAllRoleAccessByRole(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SigDataContract[]> ReadAllSig(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SpecialConsiderationDataContract[]> ReadAllSpecialConsiderations(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SpecialProgramDataContract[]> ReadAllSpecialProgram(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SpecialProgramTypeDataContract[]> ReadAllSpecialProgramTypes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SupplierDataContract[]> ReadAllSuppliers(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TaskProgressionDataDataContract[]> ReadAllTaskProgressionData(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TaskProgressionDetailDataContract[]> ReadAllTaskProgressionDetail(Infrastructure.DataContract.Message.Request<System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantModuleDataContract[]> ReadAllTenantModule(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract[]> ReadAllTenantThirdPartyConfigurationByThirdParties(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract[]> ReadAllTenantThirdPartyConfigurations(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract>> ReadAllTenantThirdPartyConfigurationsForTenants(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ReadTenantThirdPartyConfigurationsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantTypeDataContract[]> ReadAllTenantTypes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantDataContract[]> ReadAllTenants(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantDataContract[]> ReadAllTenantsForApplicationNode(Infrastructure.DataContract.Message.Request<string> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.TenantDataContract[]> ReadAllTenantsForApplicationNodes(Infrastructure.DataContract.Message.Request<string[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ThirdPartyDataContract[]> ReadAllThirdParties(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartySpecialConsiderationDataContract[]> ReadAllThirdPartySpecialConsiderations(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartySupplierDataContract[]> ReadAllThirdPartySupplier(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<WorkStationDataContract[]> ReadAllWorkStations(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDataContract> ReadAllergenType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDetailDataContract> ReadAllergenTypeDetail(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDetailDataContract> ReadAllergenTypeDetailByStandardType(Request<ReadAllergenTypeDetailByStandardTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDataContract> ReadAllergenTypeForAllergenTypeDetail(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationNodeDataContract> ReadApplicationNode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract> ReadApplicationUser(Request<ReadApplicationUserRequestDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract> ReadApplicationUserByLogin(Request<string> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadApplicationUserForDisplay(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AppointmentTypeDataContract> ReadAppointmentType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardDataContract> ReadCard(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardBeneficiaryDataContract> ReadCardBeneficiary(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract> ReadCdmMasterTenant(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Guid[]> ReadCdmVersion(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ChainDataContract> ReadChain(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialConsiderationDataContract[]> ReadChildren(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClassificationDataContract> ReadClassification(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClassificationDataContract[]> ReadClassificationByValues(Request<ReadClassificationByCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClinicalServiceSubTypeClaimDataContract> ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype(Request<ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CodesetDataContract> ReadCodeset(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CodesetDataContract[]> ReadCodesetFromReference(Request<ReadCodesetFromReferenceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CodesetDataContract[]> ReadCodesetFromThirdParty(Request<ReadCodesetFromThirdPartyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CommunicationResponseCodeDataContract> ReadCommunicationResponseCode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract> ReadCompoundRecipe(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeIngredientDataContract> ReadCompoundRecipeIngredient(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract> ReadCompoundRecipeWithIngredients(Request<ReadCompoundRecipeWithIngredientsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationDataContract> ReadConfiguration(Request<ReadConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationDataContract[]> ReadConfigurationCascade(Request<ReadConfigurationCascadeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationsDataContract> ReadConfigurations(Request<ReadConfigurationsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConsentFormDataContract> ReadConsentForm(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DecodedSigDataContract[]> ReadDecodedSig(Request<ReadDecodedSigDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryDataContract> ReadDefaultInventory(Request<Guid?> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackConfigurationDataContract> ReadDefaultPackConfiguration(Request<EmptyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceDataContract> ReadDevice(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceParameterDataContract[]> ReadDeviceParameters(Request<DeviceParameterReadDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DispensingOptionDataContract> ReadDispensingOption(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DomainDataContract> ReadDomain(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract> ReadEstablishment(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentThirdPartyDataContract> ReadEstablishmentThirdParty(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentTypeDataContract> ReadEstablishmentType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CdmEventsHistoriesDataContract> ReadEventsHistories(Request<ReadCdmEventsHistoriesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FeeCodeDataContract> ReadFeeCode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FeeSessionDataContract> ReadFeeSession(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FeeSessionDataContract> ReadFeeSessionByPath(Request<string> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FinalPackRedirectionsResultDataContract> ReadFinalPackRedirection(Request<FinalPackRedirectionCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FormDataContract> ReadForm(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductsGroupOnHandQuantityDataContract[]> ReadGroupsOnHandQuantity(Request<Guid[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract> ReadHealthProfessional(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<HealthProfessionalDataContract>> ReadHealthProfessionalByLicense(Request<ReadHealthProfessionalByLicenseDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalConfigurationDataContract> ReadHealthProfessionalConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalConfigurationDataContract> ReadHealthProfessionalConfigurationByHealthProfessionalUniqueId(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalEstablishmentDataContract> ReadHealthProfessionalEstablishment(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalLicenseDataContract> ReadHealthProfessionalLicense(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalLicenseDataContract> ReadHealthProfessionalLicenseByType(Request<ReadHealthProfessionalLicenseByTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalPersonalizedDataContract> ReadHealthProfessionalPersonalized(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalPersonalizedDataContract> ReadHealthProfessionalPersonalizedByHealthProfessionalUniqueId(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalRestrictionDataContract> ReadHealthProfessionalRestriction(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalSpecialtyDataContract> ReadHealthProfessionalSpecialty(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ImageDataContract> ReadImage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IngredientDataContract> ReadIngredient(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryDataContract> ReadInventory(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryDataContract[]> ReadInventoryByPackUniqueIds(Request<Guid[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryDeviceDataContract> ReadInventoryDevice(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadInventoryHistoryResultDataContract[]> ReadInventoryHistoryByCriteria(Request<ReadInventoryHistoryCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<LabTestDataContract> ReadLabTest(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<LoginAttemptDataContract[]> ReadLastSuccessfulLoginByApplicationUsers(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ListDataContract> ReadList(Request<ReadListArgumentDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ListItemDataContract> ReadListItem(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AdjudicatorConfigurationDataContract[]> ReadListOfAdjudicatorConfigurations(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AdministrationRouteDataContract[]> ReadListOfAdministrationRoutes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDetailDataContract[]> ReadListOfAllergenTypeDetails(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDataContract[]> ReadListOfAllergenTypes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationNodeDataContract[]> ReadListOfApplicationNodes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserAcceptedDisclaimerDataContract[]> ReadListOfApplicationUserAcceptedDisclaimers(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadListOfApplicationUsers(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadListOfApplicationUsersIncludingDeleted(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardBeneficiaryDataContract[]> ReadListOfCardBeneficiaries(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CategoryThirdPartyDataContract[]> ReadListOfCategoryThirdParties(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ChainDataContract[]> ReadListOfChains(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClassificationDataContract[]> ReadListOfClassifications(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CommunicationResponseCodeDataContract[]> ReadListOfCommunicationResponseCodes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeIngredientDataContract[]> ReadListOfCompoundRecipeIngredients(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract[]> ReadListOfCompoundRecipes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundingDetailDataContract[]> ReadListOfCompoundingDetails(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundingTypeDetailDataContract[]> ReadListOfCompoundingTypeDetails(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundingTypeDataContract[]> ReadListOfCompoundingTypes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationDataContract[]> ReadListOfConfigurations(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CountryDataContract[]> ReadListOfCountries(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CreatinineClearanceFormulaDataContract[]> ReadListOfCreatinineClearanceFormulas(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceParameterDataContract[]> ReadListOfDeviceParameters(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceDataContract[]> ReadListOfDevices(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DispensingOptionDataContract[]> ReadListOfDispensingOptions(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentThirdPartyDataContract[]> ReadListOfEstablishmentThirdParties(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentTypeDataContract[]> ReadListOfEstablishmentTypes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract[]> ReadListOfEstablishments(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalEstablishmentDataContract[]> ReadListOfHealthProfessionalEstablishments(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalLicenseDataContract[]> ReadListOfHealthProfessionalLicenses(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract[]> ReadListOfHealthProfessionalNames(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalRestrictionDataContract[]> ReadListOfHealthProfessionalRestrictions(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalSpecialtyDataContract[]> ReadListOfHealthProfessionalSpecialties(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ImageDataContract[]> ReadListOfImages(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IngredientDataContract[]> ReadListOfIngredients(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryDeviceDataContract[]> ReadListOfInventoryDevices(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ListItemDataContract[]> ReadListOfListItems(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ManufacturerDataContract[]> ReadListOfManufacturers(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<MappingTargetDataContract[]> ReadListOfMappingTargets(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<MappingDataContract[]> ReadListOfMappings(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<MedicalConditionDataContract[]> ReadListOfMedicalConditions(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackSizeDataContract[]> ReadListOfPackSizes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackThirdPartyCoverageDataContract[]> ReadListOfPackThirdPartyCoverages(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackUnitDataContract[]> ReadListOfPackUnits(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackDataContract[]> ReadListOfPacks(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ParameterDataContract[]> ReadListOfParameters(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PersonalRelationshipDataContract[]> ReadListOfPersonalRelationships(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PharmacyLinkNetworkDataContract[]> ReadListOfPharmacyLinkNetworks(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceByQuantityDataContract[]> ReadListOfPriceByQuantities(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceDataContract[]> ReadListOfPrices(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingGridDataContract[]> ReadListOfPricingGrids(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingTemplateDataContract[]> ReadListOfPrintingTemplates(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductCategoryDataContract[]> ReadListOfProductCategories(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductClassificationDataContract[]> ReadListOfProductClassifications(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIdentifierDataContract[]> ReadListOfProductIdentifiers(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductImageDataContract[]> ReadListOfProductImages(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIngredientDataContract[]> ReadListOfProductIngredients(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductSigDataContract[]> ReadListOfProductSigs(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyCoverageDataContract[]> ReadListOfProductThirdPartyCoverages(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyProgramDataContract[]> ReadListOfProductThirdPartyPrograms(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartySpecialConsiderationDataContract[]> ReadListOfProductThirdPartySpecialConsiderations(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductWarningCodeDataContract[]> ReadListOfProductWarningCodes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductDataContract[]> ReadListOfProducts(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalTypeDataContract[]> ReadListOfProfessionalTypes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProvinceDataContract[]> ReadListOfProvinces(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<RoleDataContract>> ReadListOfRole(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<RoleAccessDataContract>> ReadListOfRoleAccess(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SigDataContract[]> ReadListOfSigs(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialConsiderationDataContract[]> ReadListOfSpecialConsiderations(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialProgramTypeDataContract[]> ReadListOfSpecialProgramTypes(Request<GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.SpecialProgramDataContract[]> ReadListOfSpecialPrograms(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.SupplierDataContract[]> ReadListOfSuppliers(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TaskProgressionDataDataContract[]> ReadListOfTaskProgressionDatas(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TaskProgressionDetailDataContract[]> ReadListOfTaskProgressionDetails(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TaskProgressionDataContract[]> ReadListOfTaskProgressions(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract[]> ReadListOfTenantThirdPartyConfigurations(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TenantTypeDataContract[]> ReadListOfTenantTypes(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.TenantDataContract[]> ReadListOfTenants(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ThirdPartyDataContract[]> ReadListOfThirdParties(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ThirdPartySpecialConsiderationDataContract[]> ReadListOfThirdPartySpecialConsiderations(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ThirdPartySupplierDataContract[]> ReadListOfThirdPartySuppliers(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.WarningCodeDataContract[]> ReadListOfWarningCodes(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.WorkStationDataContract[]> ReadListOfWorkStations(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ProductsGroupDataContract[]> ReadListProductsGroup(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ProductsGroupPackDataContract[]> ReadListProductsGroupPack(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.Common.GuidListDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ManufacturerDataContract> ReadManufacturer(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.SpecialConsiderationDataContract[]> ReadMany(global::Infrastructure.DataContract.Message.Request<global::System.Guid[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.MappingDataContract> ReadMapping(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.MappingDataContract> ReadMappingAndChild(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadMappingDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.MappingDashboardDataContract> ReadMappingDashboard(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadMappingDashboardDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.MappingTargetDataContract> ReadMappingTarget(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<System.Collections.Generic.List<global::Infrastructure.DataContract.CDM.MappingTargetDataContract>> ReadMappingTargetsByReference(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadMappingTargetsByReferenceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<decimal> ReadMarkup(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadMarkupDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.MedicalConditionDataContract> ReadMedicalCondition(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackDataContract> ReadPack(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackDataContract[]> ReadPackByCriteria(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadPackByCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackConfigurationDataContract> ReadPackConfiguration(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackConfigurationDataContract> ReadPackConfigurationByPackUniqueId(global::Infrastructure.DataContract.Message.Request<global::System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackConfigurationDataContract> ReadPackConfigurationByPackUniqueIdOrDefault(global::Infrastructure.DataContract.Message.Request<global::System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ReadPackPrescriptionUnitInformationsDataContract> ReadPackPrescriptionUnitInformations(global::Infrastructure.DataContract.Message.Request<global::System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackSizeDataContract> ReadPackSize(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackThirdPartyCoverageDataContract> ReadPackThirdPartyCoverage(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PackUnitDataContract> ReadPackUnit(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.PacksInformationsDataContract> ReadPacksInformations(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.CDM.ReadPacksInformationsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ParameterDataContract> ReadParameter(global::Infrastructure.DataContract.Message.Request<global::Infrastructure.DataContract.DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        global::Infrastructure.DataContract.Message.Response<global::Infrastructure.DataContract.CDM.ParameterDataContract> ReadParameterByProperty(global::Infrastructure.DataContract.Message.Request<global::System.Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PharmacyLinkNetworkDataContract> ReadPharmacyLinkNetwork(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceDataContract> ReadPrice(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceByQuantityDataContract> ReadPriceByQuantity(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceByQuantityDataContract[]> ReadPriceByQuantityChildTenant(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceDataContract> ReadPriceByType(Request<ReadPriceByTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingCostGridMetaDataContract> ReadPricingCostGridMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingDaysSupplyGridMetaDataContract> ReadPricingDaysSupplyGridMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingFixedGridMetaDataContract> ReadPricingFixedGridMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingGridDataContract> ReadPricingGrid(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingGridDataContract> ReadPricingGridByPath(Request<string> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingMixedGridMetaDataContract> ReadPricingMixedGridMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingPolicyDataContract> ReadPricingPolicy(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingPolicyDataContract> ReadPricingPolicyByPriceCode(Request<string> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingProductGridMetaDataContract> ReadPricingProductGridMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingQuantityGridMetaDataContract> ReadPricingQuantityGridMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingRoundingGridMetaDataContract> ReadPricingRoundingGridMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingUnitGridMetaDataContract> ReadPricingUnitGridMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductDataContract> ReadProduct(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductCategoryDataContract> ReadProductCategory(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductClassificationDataContract> ReadProductClassification(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductConfigurationDataContract> ReadProductConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductConfigurationDataContract> ReadProductConfigurationByProductUniqueId(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductFileDataContract[]> ReadProductFile(Request<ReadProductFileDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIdentifierDataContract> ReadProductIdentifier(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIdentifierDataContract> ReadProductIdentifierByProductUniqueId(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductImageDataContract> ReadProductImage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIngredientDataContract> ReadProductIngredient(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryPackDataContract[]> ReadProductPacksInventory(Request<ReadInventoryPackDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductPersonalizedDataContract> ReadProductPersonalized(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductSigDataContract> ReadProductSig(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyCoverageDataContract> ReadProductThirdPartyCoverage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyProgramDataContract> ReadProductThirdPartyProgram(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartySpecialConsiderationDataContract> ReadProductThirdPartySpecialConsideration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductWarningCodeDataContract> ReadProductWarningCode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductsGroupDataContract> ReadProductsGroup(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductsGroupDataContract> ReadProductsGroupByPackUniqueId(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductsGroupPackDataContract> ReadProductsGroupPack(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductsInformationsDataContract> ReadProductsInformations(Request<ReadProductsInformationsDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalTypeDataContract> ReadProfessionalType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalTypeDataContract> ReadProfessionalTypeByStandardProfessionalType(Request<StandardProfessionalType> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProvinceDataContract> ReadProvince(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApprovedMappingDataContract> ReadRelevantMappingIdentifiers(Request<ReadMappingIdentifiersDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<RoleDataContract> ReadRole(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<RoleAccessDataContract> ReadRoleAccess(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SigDataContract> ReadSig(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<SigDataContract>> ReadSigsByCodes(Request<List<string>> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialConsiderationDataContract> ReadSpecialConsideration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialProgramDataContract> ReadSpecialProgram(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialProgramTypeDataContract> ReadSpecialProgramType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<RoleAccessDataContract[]> ReadSpecificRoleAccessByUser(Request<ReadSpecificRoleAccessDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SupplierDataContract> ReadSupplier(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SupplierDataContract> ReadSupplierByType(Request<short> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskProgressionDataContract> ReadTaskProgression(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskProgressionDataDataContract> ReadTaskProgressionData(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskProgressionDetailDataContract> ReadTaskProgressionDetail(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskProgressionDataContract> ReadTaskProgressionWithData(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract> ReadTenant(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract> ReadTenantById(Request<int> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract[]> ReadTenantHierarchy(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantThirdPartyConfigurationDataContract> ReadTenantThirdPartyConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantThirdPartyConfigurationDataContract> ReadTenantThirdPartyConfigurationByThirdParty(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantTypeDataContract> ReadTenantType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartyDataContract> ReadThirdParty(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartySupplierDataContract> ReadThirdPartySupplier(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ImageDataContract> ReadThumbnail(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<WarningCodeDataContract> ReadWarningCode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<WorkStationDataContract> ReadWorkStation(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract> ReadWorkStationTenant(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> RemoveTenantThirdPartyConfigurationPricingPolicy(Request<Guid> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ResetAllInventories(Request<ResetAllInventoriesDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserResetPasswordResultDataContract> ResetPasswordApplicationUser(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaulCascadeHealthProfessionalMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaulCascadePackMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaulCascadeProductMeta(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultAppointmentType(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultCascadePriceByQuantity(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultCompoundRecipe(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultCompoundRecipeIngredient(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultEstablishment(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultFeeSession(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultHealthProfessional(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultHealthProfessionalConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultHealthProfessionalLicense(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultHealthProfessionalRestriction(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultHealthProfessionalSpecialty(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultPack(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultPackConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultPackSize(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultPackThirdPartyCoverage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultPrice(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultPricingGrid(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultPricingPolicy(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProduct(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductCategory(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductClassification(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductConfiguration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductIdentifier(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductImage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductIngredient(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductSig(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductThirdPartyCoverage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductThirdPartyProgram(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductThirdPartySpecialConsideration(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultProductWarningCode(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultRole(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultRoleAccess(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultSig(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ResetTwoFactorAuthApplicationUser(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<AdministrationRouteDataContract>> SearchAdministrationRoutes(Request<AdministrationRouteSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<AllergenDataContract>> SearchAllergens(Request<AllergenSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ClassificationDataContract>> SearchClassifications(Request<ClassificationSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract>> SearchClinicalServiceSubType(Request<ClinicalServiceSubTypeSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CommunicationResponseCodeDataContract>> SearchCommunicationResponseCode(Request<CommunicationResponseCodeSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CompoundRecipeDataContract>> SearchCompoundRecipe(Request<CompoundRecipeSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<EstablishmentThirdPartyDataContract>> SearchEstablishmentThirdParties(Request<SearchEstablishmentThirdPartDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<EstablishmentDataContract>> SearchEstablishments(Request<EstablishmentSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<FormDataContract>> SearchForms(Request<FormSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<HealthProfessionalDataContract>> SearchHealthProfessionals(Request<HealthProfessionalSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<IngredientDataContract>> SearchIngredients(Request<IngredientSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ListItemDataContract>> SearchListItem(Request<ListItemSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ManufacturerDataContract>> SearchManufacturers(Request<ManufacturerSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<MedicalConditionDataContract>> SearchMedicalConditions(Request<MedicalConditionSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CdmPackLevelSearchResultDataContract>> SearchPackLevel(Request<CdmPackSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CdmPackSearchResultDataContract>> SearchPacks(Request<CdmPackSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ParameterDataContract>> SearchParameters(Request<ParameterSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<PricingPolicyDataContract>> SearchPricingPolicies(Request<PricingPolicySearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ProductSearchResultDataContract>> SearchProductGeneric(Request<ProductSearchGenericCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CdmProductSearchResultDataContract>> SearchProducts(Request<CdmProductSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ProvinceDataContract>> SearchProvince(Request<ProvinceSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SigDataContract>> SearchSigs(Request<SigSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SpecialConsiderationDataContract>> SearchSpecialConsiderations(Request<SpecialConsiderationSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SpecialProgramTypeDataContract>> SearchSpecialProgramTypes(Request<SpecialProgramTypeSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SpecialProgramDataContract>> SearchSpecialPrograms(Request<SpecialProgramSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SupplierDataContract>> SearchSuppliers(Request<SupplierSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<TaskProgressionDataContract>> SearchTaskProgression(Request<TaskProgressionSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ThirdPartyDataContract>> SearchThirdParties(Request<ThirdPartySearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<WarningCodeDataContract>> SearchWarningCodes(Request<WarningCodeSearchCriteriaDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> SetDefaultImage(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateAdjudicatorConfiguration(Request<AdjudicatorConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateAdministrationRoute(Request<AdministrationRouteDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateAllergenTypeDetail(Request<AllergenTypeDetailDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateApplicationNode(Request<ApplicationNodeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateApplicationUser(Request<ApplicationUserDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateAppointmentType(Request<AppointmentTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateCard(Request<CardDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateCardBeneficiary(Request<CardBeneficiaryDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateChain(Request<ChainDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateClassification(Request<ClassificationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateCodeset(Request<CodesetDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateCommunicationResponseCode(Request<CommunicationResponseCodeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateCompoundRecipe(Request<CompoundRecipeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateCompoundRecipeIngredient(Request<CompoundRecipeIngredientDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateConfiguration(Request<ConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateDevice(Request<DeviceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateDispensingOption(Request<DispensingOptionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateDomain(Request<DomainDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateEstablishment(Request<EstablishmentDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateEstablishmentThirdParty(Request<EstablishmentThirdPartyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateEstablishmentType(Request<EstablishmentTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateFeeCode(Request<FeeCodeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateFeeSession(Request<FeeSessionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateForm(Request<FormDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract> UpdateHealthProfessional(Request<HealthProfessionalDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateHealthProfessionalConfiguration(Request<HealthProfessionalConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateHealthProfessionalEstablishment(Request<HealthProfessionalEstablishmentDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateHealthProfessionalLicense(Request<HealthProfessionalLicenseDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateHealthProfessionalRestriction(Request<HealthProfessionalRestrictionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateHealthProfessionalSpecialty(Request<HealthProfessionalSpecialtyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateIngredient(Request<IngredientDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateInventories(Request<UpdateInventoryDataContract[]> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateInventory(Request<InventoryDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<int> UpdateInventoryDefaultSupplier(Request<UpdateInventoryDefaultSupplierDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateInventoryDevice(Request<InventoryDeviceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateListItem(Request<ListItemDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateManufacturer(Request<ManufacturerDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateMapping(Request<MappingDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateMappingTarget(Request<MappingTargetDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateMedicalCondition(Request<MedicalConditionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePack(Request<PackDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePackConfiguration(Request<PackConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePackSize(Request<PackSizeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePackThirdPartyCoverage(Request<PackThirdPartyCoverageDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePackUnit(Request<PackUnitDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateParameter(Request<ParameterDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePrice(Request<PriceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePriceByQuantity(Request<PriceByQuantityDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePricingGrid(Request<PricingGridDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePricingPolicy(Request<PricingPolicyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProduct(Request<ProductDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductCategory(Request<ProductCategoryDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductClassification(Request<ProductClassificationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductConfiguration(Request<ProductConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductIdentifier(Request<ProductIdentifierDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductIngredient(Request<ProductIngredientDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductPersonalized(Request<ProductPersonalizedDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductSig(Request<ProductSigDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductThirdPartyCoverage(Request<ProductThirdPartyCoverageDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductThirdPartyProgram(Request<ProductThirdPartyProgramDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductThirdPartySpecialConsideration(Request<ProductThirdPartySpecialConsiderationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductWarningCode(Request<ProductWarningCodeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductsGroup(Request<ProductsGroupDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductsGroupPack(Request<ProductsGroupPackDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProfessionalType(Request<ProfessionalTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProvince(Request<ProvinceDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateRole(Request<RoleDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateRoleAccess(Request<RoleAccessDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateSig(Request<SigDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateSpecialConsideration(Request<SpecialConsiderationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateSpecialProgram(Request<SpecialProgramDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateSpecialProgramType(Request<SpecialProgramTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateSupplier(Request<SupplierDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateTaskProgression(Request<TaskProgressionDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateTaskProgressionData(Request<TaskProgressionDataDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateTaskProgressionDetail(Request<TaskProgressionDetailDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateTenant(Request<TenantDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateTenantModule(Request<TenantModuleDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateTenantThirdPartyConfiguration(Request<TenantThirdPartyConfigurationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateTenantType(Request<TenantTypeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateThirdParty(Request<ThirdPartyDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateThirdPartySupplier(Request<ThirdPartySupplierDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateWarningCode(Request<WarningCodeDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateWorkStation(Request<WorkStationDataContract> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateWorkflowServerStatus(Request<ServerNodeInformation> request);
    }
}

