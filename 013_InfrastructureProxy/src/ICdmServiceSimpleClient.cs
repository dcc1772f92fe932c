/*
 * Declares, as plain synchronous signatures with no Task-returning members, the operations a
 * caller can invoke on the service through a client of this type. The members fall into verb
 * families: Create, Read, ReadAll, ReadListOf, Update, Delete, Search, CanResetToDefault and
 * ResetToDefault, along with some pricing, inventory, user and workflow operations. Records are
 * mostly addressed by a System.Guid. Most write operations return a Guid rather than the stored
 * contract. The interface holds no state and fixes no call order, so any sequencing, such as
 * asking CanResetToDefaultPack before calling ResetToDefaultPack, is up to the caller.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.CDM.Meta;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Environment;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;

namespace Infrastructure.Proxy 
{
	/// <summary>
	/// Interface which defines the contract used to access the remote service.
	/// </summary> 
	public interface ICdmServiceSimpleClient 
	{


	/// <summary>
	/// Returns void, as do ActivateDeactivationPack, ChangeOwnership, DeleteConfigurations,
	/// RemoveTenantThirdPartyConfigurationPricingPolicy, ResetAllInventories,
	/// ResetTwoFactorAuthApplicationUser, SetDefaultImage, UpdateInventories and
	/// UpdateWorkflowServerStatus. For these members the caller gets no value back to confirm what
	/// changed, so observing the effect takes a later Read or Search call.
	/// </summary>
	void ActivateCompoundRecipe(CompoundRecipeActivationDataContract request);
	/// <summary>
	/// Takes a bare System.Guid named request instead of a request contract. Across this interface
	/// a Guid parameter is named either uniqueId or request, and neither name says which kind of
	/// record the Guid identifies, so check the method name before passing an id.
	/// </summary>
	void ActivateDeactivationPack(System.Guid request);
	/// <summary>
	/// Returns the same ProductsGroupPackDataContract[] shape as IncreaseProductsGroupPackPriority
	/// and DecreaseProductsGroupPackPriority. Each of the three takes one Guid, so a caller editing
	/// group packs through them gets an array back to work from rather than a single id.
	/// </summary>
	ProductsGroupPackDataContract[] AddAllGenericToProductsGroup(System.Guid request);
	/// <summary>
	/// Returns string[] rather than Guid[], so its results cannot be handed directly to
	/// ReadListOfInventoryDevices, which takes a GuidListDataContract. CreateInventoryDevice, by
	/// contrast, returns a single Guid.
	/// </summary>
	string[] BatchCreateInventoryDevices(BatchCreateInventoryDeviceDataContract request);
	/// <summary>
	/// BatchUpdate returns an int, while BatchUpdateSearch returns a List of
	/// ProductBatchUpdateResultDataContract and takes a different request type. No signature here
	/// accepts that List directly, so any code that chains a search into an update must build the
	/// ProductBatchUpdateDataContract itself.
	/// </summary>
	int BatchUpdate(ProductBatchUpdateDataContract request);
	System.Collections.Generic.List<ProductBatchUpdateResultDataContract> BatchUpdateSearch(BatchUpdateSearchDataContract request);
	/// <summary>
	/// CalculatePricing and GetQuote each take a request contract and return a result contract, not
	/// a number. ReadMarkup is the only member in this interface that returns a bare decimal.
	/// </summary>
	PricingCalculationResultDataContract CalculatePricing(PricingCalculationDataContract request);
	/// <summary>
	/// Each CanResetToDefault query takes the same uniqueId as the ResetToDefault member with the
	/// same suffix and returns only a bool. A caller can therefore test first and skip the reset on
	/// false, although nothing enforces that order and the bool gives no reason for a refusal. For
	/// example, CanResetToDefaultPack(id) returning true would be followed by
	/// ResetToDefaultPack(id), which returns a Guid.
	/// </summary>
	bool CanResetToDefaulCascadeHealthProfessionalMeta(System.Guid uniqueId);
	/// <summary>
	/// This member and its two neighbours are spelled CanResetToDefaulCascade, matching
	/// ResetToDefaulCascadeHealthProfessionalMeta, ResetToDefaulCascadePackMeta and
	/// ResetToDefaulCascadeProductMeta. Callers must use that exact spelling, and a text search for
	/// ToDefaultCascade finds only the PriceByQuantity pair.
	/// </summary>
	bool CanResetToDefaulCascadePackMeta(System.Guid uniqueId);
	bool CanResetToDefaulCascadeProductMeta(System.Guid uniqueId);
	bool CanResetToDefaultCascadePriceByQuantity(System.Guid uniqueId);
	bool CanResetToDefaultCompoundRecipe(System.Guid uniqueId);
	bool CanResetToDefaultCompoundRecipeIngredient(System.Guid uniqueId);
	bool CanResetToDefaultEstablishment(System.Guid uniqueId);
	bool CanResetToDefaultFeeSession(System.Guid uniqueId);
	bool CanResetToDefaultHealthProfessional(System.Guid uniqueId);
	bool CanResetToDefaultHealthProfessionalConfiguration(System.Guid uniqueId);
	bool CanResetToDefaultHealthProfessionalLicense(System.Guid uniqueId);
	bool CanResetToDefaultHealthProfessionalRestriction(System.Guid uniqueId);
	bool CanResetToDefaultHealthProfessionalSpecialty(System.Guid uniqueId);
	bool CanResetToDefaultPack(System.Guid uniqueId);
	bool CanResetToDefaultPackConfiguration(System.Guid uniqueId);
	bool CanResetToDefaultPackSize(System.Guid uniqueId);
	bool CanResetToDefaultPackThirdPartyCoverage(System.Guid uniqueId);
	bool CanResetToDefaultPrice(System.Guid uniqueId);
	bool CanResetToDefaultPricingGrid(System.Guid uniqueId);
	bool CanResetToDefaultPricingPolicy(System.Guid uniqueId);
	bool CanResetToDefaultProduct(System.Guid uniqueId);
	bool CanResetToDefaultProductCategory(System.Guid uniqueId);
	bool CanResetToDefaultProductClassification(System.Guid uniqueId);
	bool CanResetToDefaultProductConfiguration(System.Guid uniqueId);
	bool CanResetToDefaultProductIdentifier(System.Guid uniqueId);
	bool CanResetToDefaultProductImage(System.Guid uniqueId);
	bool CanResetToDefaultProductIngredient(System.Guid uniqueId);
	bool CanResetToDefaultProductSig(System.Guid uniqueId);
	bool CanResetToDefaultProductThirdPartyCoverage(System.Guid uniqueId);
	bool CanResetToDefaultProductThirdPartyProgram(System.Guid uniqueId);
	bool CanResetToDefaultProductThirdPartySpecialConsideration(System.Guid uniqueId);
	bool CanResetToDefaultProductWarningCode(System.Guid uniqueId);
	bool CanResetToDefaultRole(System.Guid uniqueId);
	bool CanResetToDefaultRoleAccess(System.Guid uniqueId);
	bool CanResetToDefaultSig(System.Guid uniqueId);
	void ChangeOwnership(ChangeOwnershipDataContract request);
	/// <summary>
	/// The four CheckWarnings members take exactly the contract that CreatePrice, UpdatePrice,
	/// CreateProductThirdPartyCoverage and UpdateProductThirdPartyCoverage take, so one object can
	/// be checked and then submitted unchanged. Warnings come back as plain string[], with no code
	/// or severity in the type.
	/// </summary>
	string[] CheckWarningsCreatePrice(PriceDataContract request);
	string[] CheckWarningsCreateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract request);
	string[] CheckWarningsUpdatePrice(PriceDataContract request);
	string[] CheckWarningsUpdateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract request);
	/// <summary>
	/// The Copy members take the source uniqueId and return a Guid, not the copied contract. A
	/// caller who needs the copy's fields must pass the returned Guid to the matching Read, for
	/// example CopyPricingGrid(id) followed by ReadPricingGrid(returned).
	/// </summary>
	System.Guid CopyCompoundRecipe(System.Guid uniqueId);
	System.Guid CopyFeeSession(System.Guid uniqueId);
	System.Guid CopyPricingGrid(System.Guid uniqueId);
	/// <summary>
	/// Most Create members return a System.Guid. The exceptions are CreateApplicationUser,
	/// CreateEstablishment, CreateEstablishmentThirdParty and CreateHealthProfessional, which
	/// return a contract, so code that treats every create the same way, for instance by storing
	/// the returned Guid, must special-case those four.
	/// </summary>
	System.Guid CreateAdjudicatorConfiguration(AdjudicatorConfigurationDataContract request);
	System.Guid CreateAdministrationRoute(AdministrationRouteDataContract request);
	System.Guid CreateAllergenType(AllergenTypeDataContract request);
	System.Guid CreateAllergenTypeDetail(AllergenTypeDetailDataContract request);
	System.Guid CreateApplicationNode(ApplicationNodeDataContract request);
	/// <summary>
	/// Returns ApplicationUserCreationResultDataContract rather than a Guid or an
	/// ApplicationUserDataContract, so whatever the caller needs about the new user has to be taken
	/// from that result type.
	/// </summary>
	ApplicationUserCreationResultDataContract CreateApplicationUser(ApplicationUserDataContract request);
	System.Guid CreateAppointmentType(AppointmentTypeDataContract request);
	System.Guid CreateCard(CardDataContract request);
	System.Guid CreateCardBeneficiary(CardBeneficiaryDataContract request);
	System.Guid CreateChain(ChainDataContract request);
	System.Guid CreateClassification(ClassificationDataContract request);
	System.Guid CreateCodeset(CodesetDataContract request);
	System.Guid CreateCommunicationResponseCode(CommunicationResponseCodeDataContract request);
	System.Guid CreateCompoundRecipe(CompoundRecipeDataContract request);
	System.Guid CreateCompoundRecipeIngredient(CompoundRecipeIngredientDataContract request);
	System.Guid CreateConfiguration(ConfigurationDataContract request);
	/// <summary>
	/// Sits beside CreateTenant as a second way to create a tenant, told apart only by the request
	/// type: CreateTenant takes TenantDataContract and this member takes
	/// TenantConfiguredDataContract. Both return a Guid.
	/// </summary>
	System.Guid CreateConfiguredTenant(TenantConfiguredDataContract request);
	System.Guid CreateDevice(DeviceDataContract request);
	System.Guid CreateDispensingOption(DispensingOptionDataContract request);
	System.Guid CreateDomain(DomainDataContract request);
	/// <summary>
	/// Returns the EstablishmentDataContract, yet UpdateEstablishment returns only a Guid. A caller
	/// that keeps the object returned by the create should not expect the update to return an
	/// object the same way.
	/// </summary>
	EstablishmentDataContract CreateEstablishment(EstablishmentDataContract request);
	EstablishmentThirdPartyDataContract CreateEstablishmentThirdParty(EstablishmentThirdPartyDataContract request);
	System.Guid CreateEstablishmentType(EstablishmentTypeDataContract request);
	System.Guid CreateFeeCode(FeeCodeDataContract request);
	System.Guid CreateFeeSession(FeeSessionDataContract request);
	System.Guid CreateForm(FormDataContract request);
	/// <summary>
	/// CreateHealthProfessional and UpdateHealthProfessional are the only create and update pair
	/// here where both sides return the full contract. Code written against their results cannot be
	/// reused unchanged for other record kinds.
	/// </summary>
	HealthProfessionalDataContract CreateHealthProfessional(HealthProfessionalDataContract request);
	System.Guid CreateHealthProfessionalConfiguration(HealthProfessionalConfigurationDataContract request);
	System.Guid CreateHealthProfessionalEstablishment(HealthProfessionalEstablishmentDataContract request);
	System.Guid CreateHealthProfessionalLicense(HealthProfessionalLicenseDataContract request);
	System.Guid CreateHealthProfessionalRestriction(HealthProfessionalRestrictionDataContract request);
	System.Guid CreateHealthProfessionalSpecialty(HealthProfessionalSpecialtyDataContract request);
	System.Guid CreateIngredient(IngredientDataContract request);
	System.Guid CreateInventory(InventoryDataContract request);
	System.Guid CreateInventoryDevice(InventoryDeviceDataContract request);
	System.Guid CreateLabTest(LabTestDataContract request);
	System.Guid CreateLabTestDefinition(LabTestDefinitionDataContract request);
	System.Guid CreateListItem(ListItemDataContract request);
	System.Guid CreateManufacturer(ManufacturerDataContract request);
	System.Guid CreateMapping(MappingDataContract request);
	System.Guid CreateMappingTarget(MappingTargetDataContract request);
	System.Guid CreateMedicalCondition(MedicalConditionDataContract request);
	/// <summary>
	/// The three CreateOrUpdate members take the same contract types as their plain Create and
	/// Update counterparts and return a Guid. With these, the caller does not choose between create
	/// and update; with the plain members, it must pick one.
	/// </summary>
	System.Guid CreateOrUpdateCompleteCard(CardDataContract request);
	/// <summary>
	/// CompoundRecipeDataContract is accepted by CreateCompoundRecipe, UpdateCompoundRecipe and
	/// this member, while ingredients also have their own Create and Update members. By name,
	/// ReadCompoundRecipeWithIngredients matches this combined write; it takes a request contract,
	/// while ReadCompoundRecipe takes only a Guid.
	/// </summary>
	System.Guid CreateOrUpdateCompoundRecipeAndIngredients(CompoundRecipeDataContract request);
	/// <summary>
	/// Takes the same input type as CreateHealthProfessionalLicense and
	/// UpdateHealthProfessionalLicense and returns the same Guid type. Only the name marks the
	/// difference, so the compiler will not catch a call to the wrong one.
	/// </summary>
	System.Guid CreateOrUpdateHealthProfessionalLicenseInSilentMode(HealthProfessionalLicenseDataContract request);
	System.Guid CreatePack(PackDataContract request);
	System.Guid CreatePackConfiguration(PackConfigurationDataContract request);
	System.Guid CreatePackSize(PackSizeDataContract request);
	System.Guid CreatePackThirdPartyCoverage(PackThirdPartyCoverageDataContract request);
	System.Guid CreatePackUnit(PackUnitDataContract request);
	System.Guid CreateParameter(ParameterDataContract request);
	System.Guid CreatePrice(PriceDataContract request);
	System.Guid CreatePriceByQuantity(PriceByQuantityDataContract request);
	System.Guid CreatePricingGrid(PricingGridDataContract request);
	System.Guid CreatePricingPolicy(PricingPolicyDataContract request);
	System.Guid CreateProduct(ProductDataContract request);
	System.Guid CreateProductCategory(ProductCategoryDataContract request);
	System.Guid CreateProductClassification(ProductClassificationDataContract request);
	System.Guid CreateProductConfiguration(ProductConfigurationDataContract request);
	System.Guid CreateProductIdentifier(ProductIdentifierDataContract request);
	System.Guid CreateProductImage(ProductImageDataContract request);
	System.Guid CreateProductIngredient(ProductIngredientDataContract request);
	System.Guid CreateProductPersonalized(ProductPersonalizedDataContract request);
	System.Guid CreateProductSig(ProductSigDataContract request);
	System.Guid CreateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract request);
	System.Guid CreateProductThirdPartyProgram(ProductThirdPartyProgramDataContract request);
	System.Guid CreateProductThirdPartySpecialConsideration(ProductThirdPartySpecialConsiderationDataContract request);
	System.Guid CreateProductWarningCode(ProductWarningCodeDataContract request);
	System.Guid CreateProductsGroup(ProductsGroupDataContract request);
	System.Guid CreateProductsGroupPack(ProductsGroupPackDataContract request);
	System.Guid CreateProfessionalType(ProfessionalTypeDataContract request);
	System.Guid CreateProvince(ProvinceDataContract request);
	System.Guid CreateRole(RoleDataContract request);
	System.Guid CreateRoleAccess(RoleAccessDataContract request);
	System.Guid CreateSig(SigDataContract request);
	System.Guid CreateSpecialConsideration(SpecialConsiderationDataContract request);
	System.Guid CreateSpecialProgram(SpecialProgramDataContract request);
	System.Guid CreateSpecialProgramType(SpecialProgramTypeDataContract request);
	System.Guid CreateSupplier(SupplierDataContract request);
	System.Guid CreateTaskProgression(TaskProgressionDataContract request);
	System.Guid CreateTaskProgressionData(TaskProgressionDataDataContract request);
	System.Guid CreateTaskProgressionDetail(TaskProgressionDetailDataContract request);
	System.Guid CreateTenant(TenantDataContract request);
	System.Guid CreateTenantModule(TenantModuleDataContract request);
	System.Guid CreateTenantThirdPartyConfiguration(TenantThirdPartyConfigurationDataContract request);
	System.Guid CreateTenantType(TenantTypeDataContract request);
	System.Guid CreateThirdParty(ThirdPartyDataContract request);
	System.Guid CreateThirdPartySupplier(ThirdPartySupplierDataContract request);
	/// <summary>
	/// The CreateUpdate Meta members combine create and update in one call and return a Guid. Each
	/// of the eight pricing grid kinds, Cost through Unit, has a matching Read...GridMeta keyed by
	/// uniqueId. The HealthProfessional, Pack and Product meta entries are reset through the
	/// ResetToDefaulCascade members.
	/// </summary>
	System.Guid CreateUpdateHealthProfessionalMeta(HealthProfessionalMetaDataContract request);
	System.Guid CreateUpdatePackMeta(PackMetaDataContract request);
	System.Guid CreateUpdatePricingCostGridMeta(PricingCostGridMetaDataContract request);
	System.Guid CreateUpdatePricingDaysSupplyGridMeta(PricingDaysSupplyGridMetaDataContract request);
	System.Guid CreateUpdatePricingFixedGridMeta(PricingFixedGridMetaDataContract request);
	System.Guid CreateUpdatePricingMixedGridMeta(PricingMixedGridMetaDataContract request);
	System.Guid CreateUpdatePricingProductGridMeta(PricingProductGridMetaDataContract request);
	System.Guid CreateUpdatePricingQuantityGridMeta(PricingQuantityGridMetaDataContract request);
	System.Guid CreateUpdatePricingRoundingGridMeta(PricingRoundingGridMetaDataContract request);
	System.Guid CreateUpdatePricingUnitGridMeta(PricingUnitGridMetaDataContract request);
	System.Guid CreateUpdateProductMeta(ProductMetaDataContract request);
	System.Guid CreateWarningCode(WarningCodeDataContract request);
	System.Guid CreateWorkStation(WorkStationDataContract request);
	/// <summary>
	/// Decrease and Increase take one Guid named request and return a
	/// ProductsGroupPackDataContract[] rather than a number. Any new priority value has to be found
	/// in the array's items, not in a return value, and each step up or down is one call.
	/// </summary>
	ProductsGroupPackDataContract[] DecreaseProductsGroupPackPriority(System.Guid request);
	/// <summary>
	/// Every Delete member keyed by uniqueId returns a System.Guid. Only two differ in shape:
	/// DeleteAllPricesByType takes a PriceType and returns an int, and DeleteConfigurations takes a
	/// DataContractBase[] and returns void.
	/// </summary>
	System.Guid DeleteAdjudicatorConfiguration(System.Guid uniqueId);
	System.Guid DeleteAdministrationRoute(System.Guid uniqueId);
	/// <summary>
	/// Its only input is a PriceType, with no Guid to narrow the call to one record, and it returns
	/// an int instead of the Guid the other deletes return.
	/// </summary>
	int DeleteAllPricesByType(PriceType request);
	System.Guid DeleteAllergenTypeDetail(System.Guid uniqueId);
	System.Guid DeleteApplicationNode(System.Guid uniqueId);
	System.Guid DeleteApplicationUser(System.Guid uniqueId);
	System.Guid DeleteAppointmentType(System.Guid uniqueId);
	System.Guid DeleteCard(System.Guid uniqueId);
	System.Guid DeleteCardBeneficiary(System.Guid uniqueId);
	System.Guid DeleteChain(System.Guid uniqueId);
	System.Guid DeleteClassification(System.Guid uniqueId);
	System.Guid DeleteCodeset(System.Guid uniqueId);
	System.Guid DeleteCommunicationResponseCode(System.Guid uniqueId);
	System.Guid DeleteCompoundRecipe(System.Guid uniqueId);
	System.Guid DeleteCompoundRecipeIngredient(System.Guid uniqueId);
	System.Guid DeleteConfiguration(System.Guid uniqueId);
	/// <summary>
	/// The only Delete member that takes contract objects instead of ids. Callers pass a
	/// DataContractBase[] and get no per-item result back, since the return type is void.
	/// </summary>
	void DeleteConfigurations(DataContractBase[] request);
	System.Guid DeleteDevice(System.Guid uniqueId);
	System.Guid DeleteDispensingOption(System.Guid uniqueId);
	System.Guid DeleteDomain(System.Guid uniqueId);
	System.Guid DeleteEstablishment(System.Guid uniqueId);
	System.Guid DeleteEstablishmentThirdParty(System.Guid uniqueId);
	System.Guid DeleteEstablishmentType(System.Guid uniqueId);
	System.Guid DeleteFeeCode(System.Guid uniqueId);
	System.Guid DeleteFeeSession(System.Guid uniqueId);
	System.Guid DeleteForm(System.Guid uniqueId);
	System.Guid DeleteHealthProfessional(System.Guid uniqueId);
	System.Guid DeleteHealthProfessionalConfiguration(System.Guid uniqueId);
	System.Guid DeleteHealthProfessionalEstablishment(System.Guid uniqueId);
	System.Guid DeleteHealthProfessionalLicense(System.Guid uniqueId);
	System.Guid DeleteHealthProfessionalRestriction(System.Guid uniqueId);
	System.Guid DeleteHealthProfessionalSpecialty(System.Guid uniqueId);
	System.Guid DeleteIngredient(System.Guid uniqueId);
	System.Guid DeleteInventory(System.Guid uniqueId);
	System.Guid DeleteInventoryDevice(System.Guid uniqueId);
	System.Guid DeleteListItem(System.Guid uniqueId);
	System.Guid DeleteManufacturer(System.Guid uniqueId);
	System.Guid DeleteMapping(System.Guid uniqueId);
	System.Guid DeleteMappingTarget(System.Guid uniqueId);
	System.Guid DeleteMedicalCondition(System.Guid uniqueId);
	System.Guid DeletePack(System.Guid uniqueId);
	System.Guid DeletePackConfiguration(System.Guid uniqueId);
	System.Guid DeletePackSize(System.Guid uniqueId);
	System.Guid DeletePackThirdPartyCoverage(System.Guid uniqueId);
	System.Guid DeletePackUnit(System.Guid uniqueId);
	System.Guid DeleteParameter(System.Guid uniqueId);
	System.Guid DeletePrice(System.Guid uniqueId);
	System.Guid DeletePriceByQuantity(System.Guid uniqueId);
	System.Guid DeletePricingGrid(System.Guid uniqueId);
	System.Guid DeletePricingPolicy(System.Guid uniqueId);
	System.Guid DeleteProduct(System.Guid uniqueId);
	System.Guid DeleteProductCategory(System.Guid uniqueId);
	System.Guid DeleteProductClassification(System.Guid uniqueId);
	System.Guid DeleteProductConfiguration(System.Guid uniqueId);
	System.Guid DeleteProductIdentifier(System.Guid uniqueId);
	System.Guid DeleteProductImage(System.Guid uniqueId);
	System.Guid DeleteProductIngredient(System.Guid uniqueId);
	System.Guid DeleteProductPersonalized(System.Guid uniqueId);
	System.Guid DeleteProductSig(System.Guid uniqueId);
	System.Guid DeleteProductThirdPartyCoverage(System.Guid uniqueId);
	System.Guid DeleteProductThirdPartyProgram(System.Guid uniqueId);
	System.Guid DeleteProductThirdPartySpecialConsideration(System.Guid uniqueId);
	System.Guid DeleteProductWarningCode(System.Guid uniqueId);
	System.Guid DeleteProductsGroup(System.Guid uniqueId);
	System.Guid DeleteProductsGroupPack(System.Guid uniqueId);
	System.Guid DeleteProfessionalType(System.Guid uniqueId);
	System.Guid DeleteProvince(System.Guid uniqueId);
	System.Guid DeleteRole(System.Guid uniqueId);
	System.Guid DeleteRoleAccess(System.Guid uniqueId);
	System.Guid DeleteSig(System.Guid uniqueId);
	System.Guid DeleteSpecialConsideration(System.Guid uniqueId);
	System.Guid DeleteSpecialProgram(System.Guid uniqueId);
	System.Guid DeleteSpecialProgramType(System.Guid uniqueId);
	System.Guid DeleteSupplier(System.Guid uniqueId);
	System.Guid DeleteTaskProgression(System.Guid uniqueId);
	System.Guid DeleteTaskProgressionData(System.Guid uniqueId);
	System.Guid DeleteTaskProgressionDetail(System.Guid uniqueId);
	System.Guid DeleteTenant(System.Guid uniqueId);
	System.Guid DeleteTenantThirdPartyConfiguration(System.Guid uniqueId);
	System.Guid DeleteTenantType(System.Guid uniqueId);
	System.Guid DeleteThirdParty(System.Guid uniqueId);
	System.Guid DeleteThirdPartySupplier(System.Guid uniqueId);
	System.Guid DeleteWarningCode(System.Guid uniqueId);
	System.Guid DeleteWorkStation(System.Guid uniqueId);
	/// <summary>
	/// Export and Import each take a request contract and return a single Guid, not the exported
	/// data or an imported count. Whatever that Guid identifies has to be looked up through another
	/// call.
	/// </summary>
	System.Guid Export(ExportDataContract request);
	/// <summary>
	/// CommunicationResponseCode records can be reached three ways. This Find takes a parameters
	/// contract and returns a plain array, SearchCommunicationResponseCode returns an
	/// AggregateSearchResultDataContract, and ReadListOfCommunicationResponseCodes takes a
	/// GuidListDataContract. Choose by whether you hold criteria or ids and whether you need the
	/// aggregate wrapper.
	/// </summary>
	CommunicationResponseCodeDataContract[] FindCommunicationResponseCodes(FindCommunicationResponseCodeParametersDataContract request);
	GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract GetClinicalServiceSubTypeClaimByThirdParty(GetClinicalServiceSubTypeClaimByThirdPartyDataContract request);
	GetClinicalServiceSubTypeClaimsResultDataContract GetClinicalServiceSubTypeClaims(GetClinicalServiceSubTypeClaimsDataContract request);
	/// <summary>
	/// Takes a CdmReferenceType and returns a List of Guid. If those Guids are to be resolved
	/// through ReadListOfApplicationUsers, they must first be wrapped in a GuidListDataContract,
	/// because that member does not accept a List.
	/// </summary>
	System.Collections.Generic.List<System.Guid> GetEventsHistoryDistinctUserUniqueIds(CdmReferenceType request);
	/// <summary>
	/// Takes a bool and returns IEnumerable&lt;ServerNodeInformation&gt;.
	/// UpdateWorkflowServerStatus accepts the same ServerNodeInformation type, so an item from this
	/// sequence can be passed straight to it. Callers that need Count or indexing should copy the
	/// sequence into a list first.
	/// </summary>
	System.Collections.Generic.IEnumerable<ServerNodeInformation> GetListOfWorkflowServers(bool request);
	PricingQuoteResultsDataContract GetQuote(PricingQuoteDataContract request);
	System.Guid Import(ImportDataContract request);
	ProductsGroupPackDataContract[] IncreaseProductsGroupPackPriority(System.Guid request);
	/// <summary>
	/// Takes ReadPriceForDateDataContract, the same request type as ReadAllPriceWithDefaultAac, so
	/// one request object can drive both the bool check and the price list.
	/// </summary>
	bool IsRamqPpbPrice(ReadPriceForDateDataContract request);
	ConsentFormDataContract[] ListConsentForms();
	/// <summary>
	/// ProductIsAnyGeneric takes a bare Guid, while ProductIsGenericChangeAllowed takes an
	/// IsGenericChangeAllowedDataContract. Both return only a bool, so neither gives a reason for a
	/// false answer.
	/// </summary>
	bool ProductIsAnyGeneric(System.Guid request);
	bool ProductIsGenericChangeAllowed(IsGenericChangeAllowedDataContract request);
	/// <summary>
	/// Most single-record Read members take a uniqueId Guid and return one contract. The exceptions
	/// by key type are ReadTenantById (int), ReadSupplierByType (short), and the string lookups
	/// ReadApplicationUserByLogin, ReadFeeSessionByPath, ReadPricingGridByPath and
	/// ReadPricingPolicyByPriceCode.
	/// </summary>
	AdjudicatorConfigurationDataContract ReadAdjudicatorConfiguration(System.Guid uniqueId);
	AdministrationRouteDataContract ReadAdministrationRoute(System.Guid uniqueId);
	/// <summary>
	/// ReadAllActiveCompoundRecipes returns CompoundRecipeDataContract[], while the Light variant
	/// returns CompoundRecipeResponseDataContract[], a different type. Switching between them
	/// changes how every consumer reads fields, not just how much data arrives.
	/// </summary>
	CompoundRecipeDataContract[] ReadAllActiveCompoundRecipes();
	CompoundRecipeResponseDataContract[] ReadAllActiveCompoundRecipesLight();
	AdjudicatorConfigurationDataContract[] ReadAllAdjudicatorConfigurations(System.Guid request);
	AllergenTypeDataContract[] ReadAllAllergenTypes();
	ApplicationNodeDataContract[] ReadAllApplicationNodes();
	ApplicationUserDataContract[] ReadAllApplicationUsersByTenant(System.Guid request);
	AppointmentTypeDataContract[] ReadAllAppointmentTypes();
	/// <summary>
	/// Several ReadAll members return IEnumerable&lt;T&gt; or List&lt;T&gt; rather than an array,
	/// for example this one, ReadAllFeeSession and ReadAllMappings. Code that relies on array
	/// members such as Length compiles only against the array-returning ones.
	/// </summary>
	System.Collections.Generic.IEnumerable<RoleDataContract> ReadAllAssignableRoles();
	TenantDataContract[] ReadAllAvalaibleTenantParents(System.Guid uniqueId);
	/// <summary>
	/// Takes no argument, so the caller does not pass whose role access is returned.
	/// ReadSpecificRoleAccessByUser, by contrast, takes a request contract and returns
	/// RoleAccessDataContract[] instead of an IEnumerable.
	/// </summary>
	System.Collections.Generic.IEnumerable<RoleAccessDataContract> ReadAllByCurrentApplicationUser();
	ReadAllByProductCategoriesResultDataContract[] ReadAllByProductCategories(ReadAllByProductCategoriesDataContract request);
	CardBeneficiaryDataContract[] ReadAllCardBeneficiary(System.Guid request);
	CardDataContract[] ReadAllCards(ReadAllCardDataContract request);
	ChainDataContract[] ReadAllChains();
	CodesetDataContract[] ReadAllCodeset(System.Guid request);
	CodesetThirdPartyDataContract[] ReadAllCodesetThirdParties();
	CompoundRecipeDataContract[] ReadAllCompoundRecipes();
	ConfigurationDataContract[] ReadAllConfigurations(ReadAllConfigurationsDataContract request);
	ConfigurationDataContract[] ReadAllConfigurationsForDevice(System.Guid uniqueId);
	CountryDataContract[] ReadAllCountries();
	DeviceDataContract[] ReadAllDevices(DeviceReadParamDataContract request);
	System.Collections.Generic.IEnumerable<DispensingOptionDataContract> ReadAllDispensingOption();
	string[] ReadAllDistinctFeeCode();
	DomainDataContract[] ReadAllDomains();
	EstablishmentTypeDataContract[] ReadAllEstablishmentTypes();
	System.Collections.Generic.IEnumerable<FeeCodeDataContract> ReadAllFeeCodeByFeeSession(System.Guid uniqueId);
	System.Collections.Generic.IEnumerable<FeeSessionDataContract> ReadAllFeeSession();
	FormDataContract[] ReadAllForms();
	HealthProfessionalEstablishmentDataContract[] ReadAllHealthProfessionalEstablishments(System.Guid request);
	/// <summary>
	/// Some bulk reads take a raw System.Guid[]: this one, ReadAllPackSizesByPackUniqueIds,
	/// ReadAllPacksByProductUniqueIds, ReadAllProductImages, ReadGroupsOnHandQuantity,
	/// ReadInventoryByPackUniqueIds and ReadMany. The ReadListOf family instead wraps ids in
	/// GuidListDataContract, so the two input shapes are not interchangeable at the call site.
	/// </summary>
	HealthProfessionalLicenseDataContract[] ReadAllHealthProfessionalLicenses(System.Guid[] request);
	HealthProfessionalRestrictionDataContract[] ReadAllHealthProfessionalRestrictions(System.Guid request);
	HealthProfessionalSpecialtyDataContract[] ReadAllHealthProfessionalSpecialties(System.Guid request);
	InventoryDataContract[] ReadAllInventories(System.Guid request);
	InventoryDeviceDataContract[] ReadAllInventoryDevices(System.Guid request);
	ManufacturerDataContract[] ReadAllManufacturers();
	System.Collections.Generic.List<MappingTargetDataContract> ReadAllMappingTargets(System.Guid uniqueId);
	System.Collections.Generic.List<MappingDataContract> ReadAllMappings(ReadMappingDataContract request);
	PackDataContract[] ReadAllPack(System.Guid request);
	/// <summary>
	/// This member takes one Guid and its plural neighbour takes a Guid[]. Both return
	/// PackSizeDataContract[], so the result type alone does not show whether the sizes came from
	/// one pack or several.
	/// </summary>
	PackSizeDataContract[] ReadAllPackSizesByPackUniqueId(System.Guid request);
	PackSizeDataContract[] ReadAllPackSizesByPackUniqueIds(System.Guid[] request);
	PackThirdPartyCoverageDataContract[] ReadAllPackThirdPartyCoverages(System.Guid request);
	PackUnitDataContract[] ReadAllPackUnit();
	PackDataContract[] ReadAllPacksByProductUniqueIds(System.Guid[] request);
	ApplicationUserDataContract[] ReadAllPharmacistUsersByTenant(ReadAllPharmacistByTenantDataContract request);
	System.Collections.Generic.IEnumerable<PharmacyLinkNetworkDataContract> ReadAllPharmacyLinkNetwork();
	ApplicationUserDataContract[] ReadAllPharmacyUsersByTenant(System.Guid request);
	PriceDataContract[] ReadAllPrice(System.Guid request);
	PriceByQuantityDataContract[] ReadAllPriceByQuantity(System.Guid request);
	PriceDataContract[] ReadAllPriceWithDefaultAac(ReadPriceForDateDataContract request);
	/// <summary>
	/// Keyed by string rather than Guid, and returns IEnumerable&lt;PricingGridDataContract&gt;.
	/// ReadPricingGridByPath also takes a string but returns a single grid, and these signatures do
	/// not show that a string valid for one is valid for the other.
	/// </summary>
	System.Collections.Generic.IEnumerable<PricingGridDataContract> ReadAllPricingGrid(string request);
	/// <summary>
	/// Returns a Dictionary keyed by string with StringDataContract values, the only
	/// dictionary-shaped result in this interface. The standard Dictionary indexer throws
	/// KeyNotFoundException for an absent key, so use TryGetValue when a fee code may not be
	/// present.
	/// </summary>
	System.Collections.Generic.Dictionary<string, StringDataContract> ReadAllPricingGridFeeCode(string request);
	/// <summary>
	/// Like ReadAllDistinctFeeCode, takes no parameter and returns a plain string[], so entries
	/// carry no Guid through which they could be read back individually.
	/// </summary>
	string[] ReadAllPricingMarkUpGrid();
	System.Collections.Generic.IEnumerable<PricingPolicyDataContract> ReadAllPricingPolicies(System.Guid uniqueId);
	ProductCategoryDataContract[] ReadAllProductCategories(System.Guid request);
	ProductClassificationDataContract[] ReadAllProductClassifications(System.Guid request);
	ProductConversionKeyDataContract[] ReadAllProductConversionKeys();
	ProductImageDataContract[] ReadAllProductImages(System.Guid[] request);
	ProductIngredientDataContract[] ReadAllProductIngredients(System.Guid request);
	ProductSigDataContract[] ReadAllProductSigs(System.Guid request);
	ProductThirdPartyCoverageDataContract[] ReadAllProductThirdPartyCoverages(System.Guid request);
	ProductThirdPartyProgramInfoForConversion[] ReadAllProductThirdPartyProgramForConversion();
	ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyPrograms(System.Guid request);
	ProductThirdPartySpecialConsiderationDataContract[] ReadAllProductThirdPartySpecialConsiderations(System.Guid request);
	ProductWarningCodeDataContract[] ReadAllProductWarningCodes(System.Guid request);
	ProductsGroupDataContract[] ReadAllProductsGroup();
	ProductsGroupPackDataContract[] ReadAllProductsGroupPack(System.Guid request);
	ProductsGroupDataContract[] ReadAllProductsGroupWithPacks();
	ProfessionalTypeDataContract[] ReadAllProfessionalTypes();
	ProvinceDataContract[] ReadAllProvince();
	/// <summary>
	/// Returns IEnumerable&lt;ApprovedMappingDataContract&gt;. ReadRelevantMappingIdentifiers takes
	/// a different request type, ReadMappingIdentifiersDataContract, and returns a single
	/// ApprovedMappingDataContract, so the two requests are not interchangeable.
	/// </summary>
	System.Collections.Generic.IEnumerable<ApprovedMappingDataContract> ReadAllRelevantMappingIdentifiers(ReadAllMappingIdentifiersDataContract request);
	System.Collections.Generic.IEnumerable<RoleDataContract> ReadAllRole();
	System.Collections.Generic.IEnumerable<RoleAccessDataContract> ReadAllRoleAccess();
	System.Collections.Generic.IEnumerable<RoleAccessDataContract> ReadAllRoleAccessByRole(System.Guid request);
	SigDataContract[] ReadAllSig();
	SpecialConsiderationDataContract[] ReadAllSpecialConsiderations();
	SpecialProgramDataContract[] ReadAllSpecialProgram();
	SpecialProgramTypeDataContract[] ReadAllSpecialProgramTypes();
	SupplierDataContract[] ReadAllSuppliers();
	TaskProgressionDataDataContract[] ReadAllTaskProgressionData(System.Guid request);
	TaskProgressionDetailDataContract[] ReadAllTaskProgressionDetail(System.Guid request);
	TenantModuleDataContract[] ReadAllTenantModule();
	/// <summary>
	/// The three ReadAll members for TenantThirdPartyConfiguration differ in input and result
	/// shape. The one filtered by third parties and the parameterless one return arrays, while
	/// ForTenants returns IEnumerable. ReadTenantThirdPartyConfigurationByThirdParty returns a
	/// single item.
	/// </summary>
	TenantThirdPartyConfigurationDataContract[] ReadAllTenantThirdPartyConfigurationByThirdParties(TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract request);
	TenantThirdPartyConfigurationDataContract[] ReadAllTenantThirdPartyConfigurations();
	System.Collections.Generic.IEnumerable<TenantThirdPartyConfigurationDataContract> ReadAllTenantThirdPartyConfigurationsForTenants(ReadTenantThirdPartyConfigurationsDataContract request);
	TenantTypeDataContract[] ReadAllTenantTypes();
	TenantDataContract[] ReadAllTenants();
	/// <summary>
	/// ReadAllTenantsForApplicationNode takes one string and ReadAllTenantsForApplicationNodes
	/// takes a string[]. Both return TenantDataContract[]. Neither takes the Guid that
	/// ReadApplicationNode uses.
	/// </summary>
	TenantDataContract[] ReadAllTenantsForApplicationNode(string request);
	TenantDataContract[] ReadAllTenantsForApplicationNodes(string[] request);
	ThirdPartyDataContract[] ReadAllThirdParties();
	ThirdPartySpecialConsiderationDataContract[] ReadAllThirdPartySpecialConsiderations(System.Guid request);
	ThirdPartySupplierDataContract[] ReadAllThirdPartySupplier();
	WorkStationDataContract[] ReadAllWorkStations();
	AllergenTypeDataContract ReadAllergenType(System.Guid uniqueId);
	AllergenTypeDetailDataContract ReadAllergenTypeDetail(System.Guid uniqueId);
	AllergenTypeDetailDataContract ReadAllergenTypeDetailByStandardType(ReadAllergenTypeDetailByStandardTypeDataContract request);
	AllergenTypeDataContract ReadAllergenTypeForAllergenTypeDetail(System.Guid uniqueId);
	ApplicationNodeDataContract ReadApplicationNode(System.Guid uniqueId);
	ApplicationUserDataContract ReadApplicationUser(ReadApplicationUserRequestDataContract request);
	/// <summary>
	/// Returns a single ApplicationUserDataContract keyed by a string.
	/// ReadApplicationUserForDisplay, despite its singular name, returns an array for one Guid.
	/// </summary>
	ApplicationUserDataContract ReadApplicationUserByLogin(string request);
	ApplicationUserDataContract[] ReadApplicationUserForDisplay(System.Guid request);
	AppointmentTypeDataContract ReadAppointmentType(System.Guid uniqueId);
	CardDataContract ReadCard(System.Guid uniqueId);
	CardBeneficiaryDataContract ReadCardBeneficiary(System.Guid uniqueId);
	/// <summary>
	/// ReadCdmMasterTenant takes nothing and returns one TenantDataContract. ReadCdmVersion returns
	/// an array of Guid rather than a string or a number, so any comparison of its result works on
	/// Guid values.
	/// </summary>
	TenantDataContract ReadCdmMasterTenant();
	System.Guid[] ReadCdmVersion();
	ChainDataContract ReadChain(System.Guid uniqueId);
	/// <summary>
	/// ReadChildren and ReadMany have generic names, but their signatures tie them only to
	/// SpecialConsiderationDataContract results. ReadChildren takes one Guid and ReadMany takes a
	/// Guid[].
	/// </summary>
	SpecialConsiderationDataContract[] ReadChildren(System.Guid request);
	ClassificationDataContract ReadClassification(System.Guid uniqueId);
	ClassificationDataContract[] ReadClassificationByValues(ReadClassificationByCriteriaDataContract request);
	ClinicalServiceSubTypeClaimDataContract ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype(ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract request);
	CodesetDataContract ReadCodeset(System.Guid uniqueId);
	CodesetDataContract[] ReadCodesetFromReference(ReadCodesetFromReferenceDataContract request);
	CodesetDataContract[] ReadCodesetFromThirdParty(ReadCodesetFromThirdPartyDataContract request);
	CommunicationResponseCodeDataContract ReadCommunicationResponseCode(System.Guid uniqueId);
	CompoundRecipeDataContract ReadCompoundRecipe(System.Guid uniqueId);
	CompoundRecipeIngredientDataContract ReadCompoundRecipeIngredient(System.Guid uniqueId);
	CompoundRecipeDataContract ReadCompoundRecipeWithIngredients(ReadCompoundRecipeWithIngredientsDataContract request);
	/// <summary>
	/// Configurations are read in three shapes. ReadConfiguration returns one
	/// ConfigurationDataContract, ReadConfigurationCascade returns an array of them, and
	/// ReadConfigurations returns a single ConfigurationsDataContract wrapper. Each takes its own
	/// request type, and ReadAllConfigurationsForDevice keys on a device uniqueId instead.
	/// </summary>
	ConfigurationDataContract ReadConfiguration(ReadConfigurationDataContract request);
	ConfigurationDataContract[] ReadConfigurationCascade(ReadConfigurationCascadeDataContract request);
	ConfigurationsDataContract ReadConfigurations(ReadConfigurationsDataContract request);
	ConsentFormDataContract ReadConsentForm(System.Guid uniqueId);
	DecodedSigDataContract[] ReadDecodedSig(ReadDecodedSigDataContract request);
	/// <summary>
	/// The only parameter in this interface typed System.Guid?, so null is a valid argument at
	/// compile time. What the call returns for null is not fixed by the signature.
	/// </summary>
	InventoryDataContract ReadDefaultInventory(System.Guid? request);
	/// <summary>
	/// ReadDefaultPackConfiguration takes nothing, while ReadPackConfigurationByPackUniqueId and
	/// ReadPackConfigurationByPackUniqueIdOrDefault both take the same pack Guid. All three return
	/// one PackConfigurationDataContract, so only the method name separates the plain lookup from
	/// the fallback one.
	/// </summary>
	PackConfigurationDataContract ReadDefaultPackConfiguration();
	DeviceDataContract ReadDevice(System.Guid uniqueId);
	DeviceParameterDataContract[] ReadDeviceParameters(DeviceParameterReadDataContract request);
	DispensingOptionDataContract ReadDispensingOption(System.Guid uniqueId);
	DomainDataContract ReadDomain(System.Guid uniqueId);
	EstablishmentDataContract ReadEstablishment(System.Guid uniqueId);
	EstablishmentThirdPartyDataContract ReadEstablishmentThirdParty(System.Guid uniqueId);
	EstablishmentTypeDataContract ReadEstablishmentType(System.Guid uniqueId);
	/// <summary>
	/// Returns one CdmEventsHistoriesDataContract wrapper built from its own request type.
	/// GetEventsHistoryDistinctUserUniqueIds, by contrast, takes a CdmReferenceType and returns a
	/// List of Guid.
	/// </summary>
	CdmEventsHistoriesDataContract ReadEventsHistories(ReadCdmEventsHistoriesDataContract request);
	FeeCodeDataContract ReadFeeCode(System.Guid uniqueId);
	FeeSessionDataContract ReadFeeSession(System.Guid uniqueId);
	FeeSessionDataContract ReadFeeSessionByPath(string request);
	FinalPackRedirectionsResultDataContract ReadFinalPackRedirection(FinalPackRedirectionCriteriaDataContract request);
	FormDataContract ReadForm(System.Guid uniqueId);
	ProductsGroupOnHandQuantityDataContract[] ReadGroupsOnHandQuantity(System.Guid[] request);
	HealthProfessionalDataContract ReadHealthProfessional(System.Guid uniqueId);
	System.Collections.Generic.List<HealthProfessionalDataContract> ReadHealthProfessionalByLicense(ReadHealthProfessionalByLicenseDataContract request);
	HealthProfessionalConfigurationDataContract ReadHealthProfessionalConfiguration(System.Guid uniqueId);
	HealthProfessionalConfigurationDataContract ReadHealthProfessionalConfigurationByHealthProfessionalUniqueId(System.Guid uniqueId);
	HealthProfessionalEstablishmentDataContract ReadHealthProfessionalEstablishment(System.Guid uniqueId);
	HealthProfessionalLicenseDataContract ReadHealthProfessionalLicense(System.Guid uniqueId);
	HealthProfessionalLicenseDataContract ReadHealthProfessionalLicenseByType(ReadHealthProfessionalLicenseByTypeDataContract request);
	HealthProfessionalPersonalizedDataContract ReadHealthProfessionalPersonalized(System.Guid uniqueId);
	HealthProfessionalPersonalizedDataContract ReadHealthProfessionalPersonalizedByHealthProfessionalUniqueId(System.Guid uniqueId);
	HealthProfessionalRestrictionDataContract ReadHealthProfessionalRestriction(System.Guid uniqueId);
	HealthProfessionalSpecialtyDataContract ReadHealthProfessionalSpecialty(System.Guid uniqueId);
	ImageDataContract ReadImage(System.Guid uniqueId);
	IngredientDataContract ReadIngredient(System.Guid uniqueId);
	InventoryDataContract ReadInventory(System.Guid uniqueId);
	InventoryDataContract[] ReadInventoryByPackUniqueIds(System.Guid[] request);
	InventoryDeviceDataContract ReadInventoryDevice(System.Guid uniqueId);
	ReadInventoryHistoryResultDataContract[] ReadInventoryHistoryByCriteria(ReadInventoryHistoryCriteriaDataContract request);
	LabTestDataContract ReadLabTest(System.Guid uniqueId);
	/// <summary>
	/// Takes a GuidListDataContract like the ReadListOf family but returns
	/// LoginAttemptDataContract[], so its results are login attempts, not users. The signature does
	/// not fix the order of the array relative to the ids passed.
	/// </summary>
	LoginAttemptDataContract[] ReadLastSuccessfulLoginByApplicationUsers(GuidListDataContract request);
	ListDataContract ReadList(ReadListArgumentDataContract request);
	ListItemDataContract ReadListItem(System.Guid uniqueId);
	/// <summary>
	/// Every ReadListOf member takes a GuidListDataContract. Most return an array of the named
	/// contract, while ReadListOfRole and ReadListOfRoleAccess return IEnumerable. The wrapper type
	/// does not record which kind of record its Guids identify, so pass one only to the member for
	/// that kind.
	/// </summary>
	AdjudicatorConfigurationDataContract[] ReadListOfAdjudicatorConfigurations(GuidListDataContract request);
	AdministrationRouteDataContract[] ReadListOfAdministrationRoutes(GuidListDataContract request);
	AllergenTypeDetailDataContract[] ReadListOfAllergenTypeDetails(GuidListDataContract request);
	AllergenTypeDataContract[] ReadListOfAllergenTypes(GuidListDataContract request);
	ApplicationNodeDataContract[] ReadListOfApplicationNodes(GuidListDataContract request);
	ApplicationUserAcceptedDisclaimerDataContract[] ReadListOfApplicationUserAcceptedDisclaimers(GuidListDataContract request);
	ApplicationUserDataContract[] ReadListOfApplicationUsers(GuidListDataContract request);
	/// <summary>
	/// ReadListOfApplicationUsers and ReadListOfApplicationUsersIncludingDeleted share input and
	/// output types, so the compiler cannot catch a call to the wrong one; only the method name
	/// differs.
	/// </summary>
	ApplicationUserDataContract[] ReadListOfApplicationUsersIncludingDeleted(GuidListDataContract request);
	CardBeneficiaryDataContract[] ReadListOfCardBeneficiaries(GuidListDataContract request);
	CategoryThirdPartyDataContract[] ReadListOfCategoryThirdParties(GuidListDataContract request);
	ChainDataContract[] ReadListOfChains(GuidListDataContract request);
	ClassificationDataContract[] ReadListOfClassifications(GuidListDataContract request);
	CommunicationResponseCodeDataContract[] ReadListOfCommunicationResponseCodes(GuidListDataContract request);
	CompoundRecipeIngredientDataContract[] ReadListOfCompoundRecipeIngredients(GuidListDataContract request);
	CompoundRecipeDataContract[] ReadListOfCompoundRecipes(GuidListDataContract request);
	CompoundingDetailDataContract[] ReadListOfCompoundingDetails(GuidListDataContract request);
	CompoundingTypeDetailDataContract[] ReadListOfCompoundingTypeDetails(GuidListDataContract request);
	CompoundingTypeDataContract[] ReadListOfCompoundingTypes(GuidListDataContract request);
	ConfigurationDataContract[] ReadListOfConfigurations(GuidListDataContract request);
	CountryDataContract[] ReadListOfCountries(GuidListDataContract request);
	CreatinineClearanceFormulaDataContract[] ReadListOfCreatinineClearanceFormulas(GuidListDataContract request);
	DeviceParameterDataContract[] ReadListOfDeviceParameters(GuidListDataContract request);
	DeviceDataContract[] ReadListOfDevices(GuidListDataContract request);
	DispensingOptionDataContract[] ReadListOfDispensingOptions(GuidListDataContract request);
	EstablishmentThirdPartyDataContract[] ReadListOfEstablishmentThirdParties(GuidListDataContract request);
	EstablishmentTypeDataContract[] ReadListOfEstablishmentTypes(GuidListDataContract request);
	EstablishmentDataContract[] ReadListOfEstablishments(GuidListDataContract request);
	HealthProfessionalEstablishmentDataContract[] ReadListOfHealthProfessionalEstablishments(GuidListDataContract request);
	HealthProfessionalLicenseDataContract[] ReadListOfHealthProfessionalLicenses(GuidListDataContract request);
	/// <summary>
	/// Despite Names in its name, returns full HealthProfessionalDataContract items, the same type
	/// that ReadHealthProfessional returns.
	/// </summary>
	HealthProfessionalDataContract[] ReadListOfHealthProfessionalNames(GuidListDataContract request);
	HealthProfessionalRestrictionDataContract[] ReadListOfHealthProfessionalRestrictions(GuidListDataContract request);
	HealthProfessionalSpecialtyDataContract[] ReadListOfHealthProfessionalSpecialties(GuidListDataContract request);
	ImageDataContract[] ReadListOfImages(GuidListDataContract request);
	IngredientDataContract[] ReadListOfIngredients(GuidListDataContract request);
	InventoryDeviceDataContract[] ReadListOfInventoryDevices(GuidListDataContract request);
	ListItemDataContract[] ReadListOfListItems(GuidListDataContract request);
	ManufacturerDataContract[] ReadListOfManufacturers(GuidListDataContract request);
	MappingTargetDataContract[] ReadListOfMappingTargets(GuidListDataContract request);
	MappingDataContract[] ReadListOfMappings(GuidListDataContract request);
	MedicalConditionDataContract[] ReadListOfMedicalConditions(GuidListDataContract request);
	PackSizeDataContract[] ReadListOfPackSizes(GuidListDataContract request);
	PackThirdPartyCoverageDataContract[] ReadListOfPackThirdPartyCoverages(GuidListDataContract request);
	PackUnitDataContract[] ReadListOfPackUnits(GuidListDataContract request);
	PackDataContract[] ReadListOfPacks(GuidListDataContract request);
	ParameterDataContract[] ReadListOfParameters(GuidListDataContract request);
	PersonalRelationshipDataContract[] ReadListOfPersonalRelationships(GuidListDataContract request);
	PharmacyLinkNetworkDataContract[] ReadListOfPharmacyLinkNetworks(GuidListDataContract request);
	PriceByQuantityDataContract[] ReadListOfPriceByQuantities(GuidListDataContract request);
	PriceDataContract[] ReadListOfPrices(GuidListDataContract request);
	PricingGridDataContract[] ReadListOfPricingGrids(GuidListDataContract request);
	PrintingTemplateDataContract[] ReadListOfPrintingTemplates(GuidListDataContract request);
	ProductCategoryDataContract[] ReadListOfProductCategories(GuidListDataContract request);
	ProductClassificationDataContract[] ReadListOfProductClassifications(GuidListDataContract request);
	ProductIdentifierDataContract[] ReadListOfProductIdentifiers(GuidListDataContract request);
	ProductImageDataContract[] ReadListOfProductImages(GuidListDataContract request);
	ProductIngredientDataContract[] ReadListOfProductIngredients(GuidListDataContract request);
	ProductSigDataContract[] ReadListOfProductSigs(GuidListDataContract request);
	ProductThirdPartyCoverageDataContract[] ReadListOfProductThirdPartyCoverages(GuidListDataContract request);
	ProductThirdPartyProgramDataContract[] ReadListOfProductThirdPartyPrograms(GuidListDataContract request);
	ProductThirdPartySpecialConsiderationDataContract[] ReadListOfProductThirdPartySpecialConsiderations(GuidListDataContract request);
	ProductWarningCodeDataContract[] ReadListOfProductWarningCodes(GuidListDataContract request);
	ProductDataContract[] ReadListOfProducts(GuidListDataContract request);
	ProfessionalTypeDataContract[] ReadListOfProfessionalTypes(GuidListDataContract request);
	ProvinceDataContract[] ReadListOfProvinces(GuidListDataContract request);
	System.Collections.Generic.IEnumerable<RoleDataContract> ReadListOfRole(GuidListDataContract request);
	System.Collections.Generic.IEnumerable<RoleAccessDataContract> ReadListOfRoleAccess(GuidListDataContract request);
	SigDataContract[] ReadListOfSigs(GuidListDataContract request);
	SpecialConsiderationDataContract[] ReadListOfSpecialConsiderations(GuidListDataContract request);
	SpecialProgramTypeDataContract[] ReadListOfSpecialProgramTypes(GuidListDataContract request);
	SpecialProgramDataContract[] ReadListOfSpecialPrograms(GuidListDataContract request);
	SupplierDataContract[] ReadListOfSuppliers(GuidListDataContract request);
	TaskProgressionDataDataContract[] ReadListOfTaskProgressionDatas(GuidListDataContract request);
	TaskProgressionDetailDataContract[] ReadListOfTaskProgressionDetails(GuidListDataContract request);
	TaskProgressionDataContract[] ReadListOfTaskProgressions(GuidListDataContract request);
	TenantThirdPartyConfigurationDataContract[] ReadListOfTenantThirdPartyConfigurations(GuidListDataContract request);
	TenantTypeDataContract[] ReadListOfTenantTypes(GuidListDataContract request);
	TenantDataContract[] ReadListOfTenants(GuidListDataContract request);
	ThirdPartyDataContract[] ReadListOfThirdParties(GuidListDataContract request);
	ThirdPartySpecialConsiderationDataContract[] ReadListOfThirdPartySpecialConsiderations(GuidListDataContract request);
	ThirdPartySupplierDataContract[] ReadListOfThirdPartySuppliers(GuidListDataContract request);
	WarningCodeDataContract[] ReadListOfWarningCodes(GuidListDataContract request);
	WorkStationDataContract[] ReadListOfWorkStations(GuidListDataContract request);
	/// <summary>
	/// ReadListProductsGroup and ReadListProductsGroupPack leave out the Of but otherwise follow
	/// the ReadListOf shape: a GuidListDataContract in, an array out.
	/// </summary>
	ProductsGroupDataContract[] ReadListProductsGroup(GuidListDataContract request);
	ProductsGroupPackDataContract[] ReadListProductsGroupPack(GuidListDataContract request);
	ManufacturerDataContract ReadManufacturer(System.Guid uniqueId);
	SpecialConsiderationDataContract[] ReadMany(System.Guid[] request);
	MappingDataContract ReadMapping(System.Guid uniqueId);
	MappingDataContract ReadMappingAndChild(ReadMappingDataContract request);
	MappingDashboardDataContract ReadMappingDashboard(ReadMappingDashboardDataContract request);
	MappingTargetDataContract ReadMappingTarget(System.Guid uniqueId);
	System.Collections.Generic.List<MappingTargetDataContract> ReadMappingTargetsByReference(ReadMappingTargetsByReferenceDataContract request);
	/// <summary>
	/// The only member returning decimal, with a ReadMarkupDataContract as its sole input. The
	/// result is a single number, with no unit or source attached in the type.
	/// </summary>
	decimal ReadMarkup(ReadMarkupDataContract request);
	MedicalConditionDataContract ReadMedicalCondition(System.Guid uniqueId);
	PackDataContract ReadPack(System.Guid uniqueId);
	/// <summary>
	/// Returns a plain PackDataContract[]. SearchPacks and SearchPackLevel instead return
	/// AggregateSearchResultDataContract wrappers with different element types.
	/// </summary>
	PackDataContract[] ReadPackByCriteria(ReadPackByCriteriaDataContract request);
	PackConfigurationDataContract ReadPackConfiguration(System.Guid uniqueId);
	PackConfigurationDataContract ReadPackConfigurationByPackUniqueId(System.Guid request);
	PackConfigurationDataContract ReadPackConfigurationByPackUniqueIdOrDefault(System.Guid request);
	ReadPackPrescriptionUnitInformationsDataContract ReadPackPrescriptionUnitInformations(System.Guid request);
	PackSizeDataContract ReadPackSize(System.Guid uniqueId);
	PackThirdPartyCoverageDataContract ReadPackThirdPartyCoverage(System.Guid uniqueId);
	PackUnitDataContract ReadPackUnit(System.Guid uniqueId);
	PacksInformationsDataContract ReadPacksInformations(ReadPacksInformationsDataContract request);
	ParameterDataContract ReadParameter(System.Guid uniqueId);
	ParameterDataContract ReadParameterByProperty(System.Guid request);
	PharmacyLinkNetworkDataContract ReadPharmacyLinkNetwork(System.Guid uniqueId);
	PriceDataContract ReadPrice(System.Guid uniqueId);
	PriceByQuantityDataContract ReadPriceByQuantity(System.Guid uniqueId);
	PriceByQuantityDataContract[] ReadPriceByQuantityChildTenant(System.Guid request);
	PriceDataContract ReadPriceByType(ReadPriceByTypeDataContract request);
	PricingCostGridMetaDataContract ReadPricingCostGridMeta(System.Guid uniqueId);
	PricingDaysSupplyGridMetaDataContract ReadPricingDaysSupplyGridMeta(System.Guid uniqueId);
	PricingFixedGridMetaDataContract ReadPricingFixedGridMeta(System.Guid uniqueId);
	PricingGridDataContract ReadPricingGrid(System.Guid uniqueId);
	PricingGridDataContract ReadPricingGridByPath(string request);
	PricingMixedGridMetaDataContract ReadPricingMixedGridMeta(System.Guid uniqueId);
	PricingPolicyDataContract ReadPricingPolicy(System.Guid uniqueId);
	PricingPolicyDataContract ReadPricingPolicyByPriceCode(string request);
	PricingProductGridMetaDataContract ReadPricingProductGridMeta(System.Guid uniqueId);
	PricingQuantityGridMetaDataContract ReadPricingQuantityGridMeta(System.Guid uniqueId);
	PricingRoundingGridMetaDataContract ReadPricingRoundingGridMeta(System.Guid uniqueId);
	PricingUnitGridMetaDataContract ReadPricingUnitGridMeta(System.Guid uniqueId);
	ProductDataContract ReadProduct(System.Guid uniqueId);
	ProductCategoryDataContract ReadProductCategory(System.Guid uniqueId);
	ProductClassificationDataContract ReadProductClassification(System.Guid uniqueId);
	ProductConfigurationDataContract ReadProductConfiguration(System.Guid uniqueId);
	ProductConfigurationDataContract ReadProductConfigurationByProductUniqueId(System.Guid uniqueId);
	ProductFileDataContract[] ReadProductFile(ReadProductFileDataContract request);
	ProductIdentifierDataContract ReadProductIdentifier(System.Guid uniqueId);
	ProductIdentifierDataContract ReadProductIdentifierByProductUniqueId(System.Guid request);
	ProductImageDataContract ReadProductImage(System.Guid uniqueId);
	ProductIngredientDataContract ReadProductIngredient(System.Guid uniqueId);
	InventoryPackDataContract[] ReadProductPacksInventory(ReadInventoryPackDataContract request);
	ProductPersonalizedDataContract ReadProductPersonalized(System.Guid uniqueId);
	ProductSigDataContract ReadProductSig(System.Guid uniqueId);
	ProductThirdPartyCoverageDataContract ReadProductThirdPartyCoverage(System.Guid uniqueId);
	ProductThirdPartyProgramDataContract ReadProductThirdPartyProgram(System.Guid uniqueId);
	ProductThirdPartySpecialConsiderationDataContract ReadProductThirdPartySpecialConsideration(System.Guid uniqueId);
	ProductWarningCodeDataContract ReadProductWarningCode(System.Guid uniqueId);
	ProductsGroupDataContract ReadProductsGroup(System.Guid uniqueId);
	ProductsGroupDataContract ReadProductsGroupByPackUniqueId(System.Guid request);
	ProductsGroupPackDataContract ReadProductsGroupPack(System.Guid uniqueId);
	ProductsInformationsDataContract ReadProductsInformations(ReadProductsInformationsDataContract request);
	ProfessionalTypeDataContract ReadProfessionalType(System.Guid uniqueId);
	/// <summary>
	/// Takes a StandardProfessionalType rather than a Guid. ReadProfessionalType is the member
	/// keyed by uniqueId.
	/// </summary>
	ProfessionalTypeDataContract ReadProfessionalTypeByStandardProfessionalType(StandardProfessionalType request);
	ProvinceDataContract ReadProvince(System.Guid uniqueId);
	ApprovedMappingDataContract ReadRelevantMappingIdentifiers(ReadMappingIdentifiersDataContract request);
	RoleDataContract ReadRole(System.Guid uniqueId);
	RoleAccessDataContract ReadRoleAccess(System.Guid uniqueId);
	SigDataContract ReadSig(System.Guid uniqueId);
	System.Collections.Generic.List<SigDataContract> ReadSigsByCodes(System.Collections.Generic.List<string> request);
	SpecialConsiderationDataContract ReadSpecialConsideration(System.Guid uniqueId);
	SpecialProgramDataContract ReadSpecialProgram(System.Guid uniqueId);
	SpecialProgramTypeDataContract ReadSpecialProgramType(System.Guid uniqueId);
	RoleAccessDataContract[] ReadSpecificRoleAccessByUser(ReadSpecificRoleAccessDataContract request);
	SupplierDataContract ReadSupplier(System.Guid uniqueId);
	/// <summary>
	/// ReadSupplierByType takes a short and ReadTenantById takes an int; these are the only integer
	/// keys among the Read members. Values must fit those types, so a short argument must lie
	/// between -32768 and 32767.
	/// </summary>
	SupplierDataContract ReadSupplierByType(short request);
	TaskProgressionDataContract ReadTaskProgression(System.Guid uniqueId);
	TaskProgressionDataDataContract ReadTaskProgressionData(System.Guid uniqueId);
	TaskProgressionDetailDataContract ReadTaskProgressionDetail(System.Guid uniqueId);
	/// <summary>
	/// ReadTaskProgression and ReadTaskProgressionWithData take the same uniqueId and return the
	/// same TaskProgressionDataContract type, so the difference between them is not visible in the
	/// type. ReadAllTaskProgressionData returns the data entries on their own.
	/// </summary>
	TaskProgressionDataContract ReadTaskProgressionWithData(System.Guid uniqueId);
	TenantDataContract ReadTenant(System.Guid uniqueId);
	TenantDataContract ReadTenantById(int request);
	/// <summary>
	/// This member and ReadAllAvalaibleTenantParents both take a uniqueId and return
	/// TenantDataContract[], so the compiler cannot tell a call to one from a call to the other.
	/// </summary>
	TenantDataContract[] ReadTenantHierarchy(System.Guid uniqueId);
	TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfiguration(System.Guid uniqueId);
	TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfigurationByThirdParty(System.Guid uniqueId);
	TenantTypeDataContract ReadTenantType(System.Guid uniqueId);
	ThirdPartyDataContract ReadThirdParty(System.Guid uniqueId);
	ThirdPartySupplierDataContract ReadThirdPartySupplier(System.Guid uniqueId);
	/// <summary>
	/// ReadThumbnail and ReadImage both take a uniqueId and return ImageDataContract, so the result
	/// type does not record which of the two was fetched.
	/// </summary>
	ImageDataContract ReadThumbnail(System.Guid uniqueId);
	WarningCodeDataContract ReadWarningCode(System.Guid uniqueId);
	WorkStationDataContract ReadWorkStation(System.Guid uniqueId);
	TenantDataContract ReadWorkStationTenant(System.Guid request);
	void RemoveTenantThirdPartyConfigurationPricingPolicy(System.Guid request);
	void ResetAllInventories(ResetAllInventoriesDataContract request);
	/// <summary>
	/// Returns ApplicationUserResetPasswordResultDataContract, while
	/// ResetTwoFactorAuthApplicationUser, also keyed by a uniqueId, returns void. Only the password
	/// reset gives the caller a result object to act on.
	/// </summary>
	ApplicationUserResetPasswordResultDataContract ResetPasswordApplicationUser(System.Guid uniqueId);
	/// <summary>
	/// Each ResetToDefault member takes a uniqueId and returns a System.Guid. Pair it with the
	/// CanResetToDefault query of the same suffix when a refusal should be handled before the call
	/// rather than after.
	/// </summary>
	System.Guid ResetToDefaulCascadeHealthProfessionalMeta(System.Guid uniqueId);
	System.Guid ResetToDefaulCascadePackMeta(System.Guid uniqueId);
	System.Guid ResetToDefaulCascadeProductMeta(System.Guid uniqueId);
	/// <summary>
	/// ResetToDefaultAppointmentType is the one reset in this group with no CanResetToDefault query
	/// of the same suffix declared in this interface. No pre-check is available here for
	/// appointment types.
	/// </summary>
	System.Guid ResetToDefaultAppointmentType(System.Guid uniqueId);
	System.Guid ResetToDefaultCascadePriceByQuantity(System.Guid uniqueId);
	System.Guid ResetToDefaultCompoundRecipe(System.Guid uniqueId);
	System.Guid ResetToDefaultCompoundRecipeIngredient(System.Guid uniqueId);
	System.Guid ResetToDefaultEstablishment(System.Guid uniqueId);
	System.Guid ResetToDefaultFeeSession(System.Guid uniqueId);
	System.Guid ResetToDefaultHealthProfessional(System.Guid uniqueId);
	System.Guid ResetToDefaultHealthProfessionalConfiguration(System.Guid uniqueId);
	System.Guid ResetToDefaultHealthProfessionalLicense(System.Guid uniqueId);
	System.Guid ResetToDefaultHealthProfessionalRestriction(System.Guid uniqueId);
	System.Guid ResetToDefaultHealthProfessionalSpecialty(System.Guid uniqueId);
	System.Guid ResetToDefaultPack(System.Guid uniqueId);
	System.Guid ResetToDefaultPackConfiguration(System.Guid uniqueId);
	System.Guid ResetToDefaultPackSize(System.Guid uniqueId);
	System.Guid ResetToDefaultPackThirdPartyCoverage(System.Guid uniqueId);
	System.Guid ResetToDefaultPrice(System.Guid uniqueId);
	System.Guid ResetToDefaultPricingGrid(System.Guid uniqueId);
	System.Guid ResetToDefaultPricingPolicy(System.Guid uniqueId);
	System.Guid ResetToDefaultProduct(System.Guid uniqueId);
	System.Guid ResetToDefaultProductCategory(System.Guid uniqueId);
	System.Guid ResetToDefaultProductClassification(System.Guid uniqueId);
	System.Guid ResetToDefaultProductConfiguration(System.Guid uniqueId);
	System.Guid ResetToDefaultProductIdentifier(System.Guid uniqueId);
	System.Guid ResetToDefaultProductImage(System.Guid uniqueId);
	System.Guid ResetToDefaultProductIngredient(System.Guid uniqueId);
	System.Guid ResetToDefaultProductSig(System.Guid uniqueId);
	System.Guid ResetToDefaultProductThirdPartyCoverage(System.Guid uniqueId);
	System.Guid ResetToDefaultProductThirdPartyProgram(System.Guid uniqueId);
	System.Guid ResetToDefaultProductThirdPartySpecialConsideration(System.Guid uniqueId);
	System.Guid ResetToDefaultProductWarningCode(System.Guid uniqueId);
	System.Guid ResetToDefaultRole(System.Guid uniqueId);
	System.Guid ResetToDefaultRoleAccess(System.Guid uniqueId);
	System.Guid ResetToDefaultSig(System.Guid uniqueId);
	void ResetTwoFactorAuthApplicationUser(System.Guid uniqueId);
	/// <summary>
	/// Every Search member takes its own criteria contract and returns
	/// AggregateSearchResultDataContract&lt;T&gt;, where T is the element type. For SearchPacks, T
	/// is CdmPackSearchResultDataContract, not PackDataContract, so getting a full PackDataContract
	/// takes a separate read.
	/// </summary>
	AggregateSearchResultDataContract<AdministrationRouteDataContract> SearchAdministrationRoutes(AdministrationRouteSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<AllergenDataContract> SearchAllergens(AllergenSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<ClassificationDataContract> SearchClassifications(ClassificationSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract> SearchClinicalServiceSubType(ClinicalServiceSubTypeSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<CommunicationResponseCodeDataContract> SearchCommunicationResponseCode(CommunicationResponseCodeSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<CompoundRecipeDataContract> SearchCompoundRecipe(CompoundRecipeSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<EstablishmentThirdPartyDataContract> SearchEstablishmentThirdParties(SearchEstablishmentThirdPartDataContract request);
	AggregateSearchResultDataContract<EstablishmentDataContract> SearchEstablishments(EstablishmentSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<FormDataContract> SearchForms(FormSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<HealthProfessionalDataContract> SearchHealthProfessionals(HealthProfessionalSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<IngredientDataContract> SearchIngredients(IngredientSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<ListItemDataContract> SearchListItem(ListItemSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<ManufacturerDataContract> SearchManufacturers(ManufacturerSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<MedicalConditionDataContract> SearchMedicalConditions(MedicalConditionSearchCriteriaDataContract request);
	/// <summary>
	/// SearchPackLevel and SearchPacks take the same CdmPackSearchCriteriaDataContract, so one
	/// criteria object can feed both, but they return different element types.
	/// </summary>
	AggregateSearchResultDataContract<CdmPackLevelSearchResultDataContract> SearchPackLevel(CdmPackSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<CdmPackSearchResultDataContract> SearchPacks(CdmPackSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<ParameterDataContract> SearchParameters(ParameterSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<PricingPolicyDataContract> SearchPricingPolicies(PricingPolicySearchCriteriaDataContract request);
	/// <summary>
	/// SearchProductGeneric and SearchProducts take different criteria types. They return
	/// ProductSearchResultDataContract and CdmProductSearchResultDataContract items respectively,
	/// so their results cannot share one typed list without mapping.
	/// </summary>
	AggregateSearchResultDataContract<ProductSearchResultDataContract> SearchProductGeneric(ProductSearchGenericCriteriaDataContract request);
	AggregateSearchResultDataContract<CdmProductSearchResultDataContract> SearchProducts(CdmProductSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<ProvinceDataContract> SearchProvince(ProvinceSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<SigDataContract> SearchSigs(SigSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<SpecialConsiderationDataContract> SearchSpecialConsiderations(SpecialConsiderationSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<SpecialProgramTypeDataContract> SearchSpecialProgramTypes(SpecialProgramTypeSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<SpecialProgramDataContract> SearchSpecialPrograms(SpecialProgramSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<SupplierDataContract> SearchSuppliers(SupplierSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<TaskProgressionDataContract> SearchTaskProgression(TaskProgressionSearchCriteriaDataContract request);
	AggregateSearchResultDataContract<ThirdPartyDataContract> SearchThirdParties(ThirdPartySearchCriteriaDataContract request);
	AggregateSearchResultDataContract<WarningCodeDataContract> SearchWarningCodes(WarningCodeSearchCriteriaDataContract request);
	void SetDefaultImage(System.Guid uniqueId);
	/// <summary>
	/// Most Update members take the full contract and return a System.Guid. The exceptions are
	/// UpdateHealthProfessional, which returns its contract; UpdateInventoryDefaultSupplier, which
	/// returns an int; and UpdateInventories and UpdateWorkflowServerStatus, which return void.
	/// </summary>
	System.Guid UpdateAdjudicatorConfiguration(AdjudicatorConfigurationDataContract request);
	System.Guid UpdateAdministrationRoute(AdministrationRouteDataContract request);
	System.Guid UpdateAllergenTypeDetail(AllergenTypeDetailDataContract request);
	System.Guid UpdateApplicationNode(ApplicationNodeDataContract request);
	System.Guid UpdateApplicationUser(ApplicationUserDataContract request);
	System.Guid UpdateAppointmentType(AppointmentTypeDataContract request);
	System.Guid UpdateCard(CardDataContract request);
	System.Guid UpdateCardBeneficiary(CardBeneficiaryDataContract request);
	System.Guid UpdateChain(ChainDataContract request);
	System.Guid UpdateClassification(ClassificationDataContract request);
	System.Guid UpdateCodeset(CodesetDataContract request);
	System.Guid UpdateCommunicationResponseCode(CommunicationResponseCodeDataContract request);
	System.Guid UpdateCompoundRecipe(CompoundRecipeDataContract request);
	System.Guid UpdateCompoundRecipeIngredient(CompoundRecipeIngredientDataContract request);
	System.Guid UpdateConfiguration(ConfigurationDataContract request);
	System.Guid UpdateDevice(DeviceDataContract request);
	System.Guid UpdateDispensingOption(DispensingOptionDataContract request);
	System.Guid UpdateDomain(DomainDataContract request);
	System.Guid UpdateEstablishment(EstablishmentDataContract request);
	System.Guid UpdateEstablishmentThirdParty(EstablishmentThirdPartyDataContract request);
	System.Guid UpdateEstablishmentType(EstablishmentTypeDataContract request);
	System.Guid UpdateFeeCode(FeeCodeDataContract request);
	System.Guid UpdateFeeSession(FeeSessionDataContract request);
	System.Guid UpdateForm(FormDataContract request);
	HealthProfessionalDataContract UpdateHealthProfessional(HealthProfessionalDataContract request);
	System.Guid UpdateHealthProfessionalConfiguration(HealthProfessionalConfigurationDataContract request);
	System.Guid UpdateHealthProfessionalEstablishment(HealthProfessionalEstablishmentDataContract request);
	System.Guid UpdateHealthProfessionalLicense(HealthProfessionalLicenseDataContract request);
	System.Guid UpdateHealthProfessionalRestriction(HealthProfessionalRestrictionDataContract request);
	System.Guid UpdateHealthProfessionalSpecialty(HealthProfessionalSpecialtyDataContract request);
	System.Guid UpdateIngredient(IngredientDataContract request);
	/// <summary>
	/// Takes an array of UpdateInventoryDataContract, a different type from the
	/// InventoryDataContract that UpdateInventory takes, and returns void. A batch call therefore
	/// returns no per-item Guid, whereas the single update returns one.
	/// </summary>
	void UpdateInventories(UpdateInventoryDataContract[] request);
	System.Guid UpdateInventory(InventoryDataContract request);
	/// <summary>
	/// Returns an int rather than a Guid, as BatchUpdate and DeleteAllPricesByType also do. What a
	/// particular int value means is not fixed by the type.
	/// </summary>
	int UpdateInventoryDefaultSupplier(UpdateInventoryDefaultSupplierDataContract request);
	System.Guid UpdateInventoryDevice(InventoryDeviceDataContract request);
	System.Guid UpdateListItem(ListItemDataContract request);
	System.Guid UpdateManufacturer(ManufacturerDataContract request);
	System.Guid UpdateMapping(MappingDataContract request);
	System.Guid UpdateMappingTarget(MappingTargetDataContract request);
	System.Guid UpdateMedicalCondition(MedicalConditionDataContract request);
	System.Guid UpdatePack(PackDataContract request);
	System.Guid UpdatePackConfiguration(PackConfigurationDataContract request);
	System.Guid UpdatePackSize(PackSizeDataContract request);
	System.Guid UpdatePackThirdPartyCoverage(PackThirdPartyCoverageDataContract request);
	System.Guid UpdatePackUnit(PackUnitDataContract request);
	System.Guid UpdateParameter(ParameterDataContract request);
	System.Guid UpdatePrice(PriceDataContract request);
	System.Guid UpdatePriceByQuantity(PriceByQuantityDataContract request);
	System.Guid UpdatePricingGrid(PricingGridDataContract request);
	System.Guid UpdatePricingPolicy(PricingPolicyDataContract request);
	System.Guid UpdateProduct(ProductDataContract request);
	System.Guid UpdateProductCategory(ProductCategoryDataContract request);
	System.Guid UpdateProductClassification(ProductClassificationDataContract request);
	System.Guid UpdateProductConfiguration(ProductConfigurationDataContract request);
	System.Guid UpdateProductIdentifier(ProductIdentifierDataContract request);
	System.Guid UpdateProductIngredient(ProductIngredientDataContract request);
	System.Guid UpdateProductPersonalized(ProductPersonalizedDataContract request);
	System.Guid UpdateProductSig(ProductSigDataContract request);
	System.Guid UpdateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract request);
	System.Guid UpdateProductThirdPartyProgram(ProductThirdPartyProgramDataContract request);
	System.Guid UpdateProductThirdPartySpecialConsideration(ProductThirdPartySpecialConsiderationDataContract request);
	System.Guid UpdateProductWarningCode(ProductWarningCodeDataContract request);
	System.Guid UpdateProductsGroup(ProductsGroupDataContract request);
	System.Guid UpdateProductsGroupPack(ProductsGroupPackDataContract request);
	System.Guid UpdateProfessionalType(ProfessionalTypeDataContract request);
	System.Guid UpdateProvince(ProvinceDataContract request);
	System.Guid UpdateRole(RoleDataContract request);
	System.Guid UpdateRoleAccess(RoleAccessDataContract request);
	System.Guid UpdateSig(SigDataContract request);
	System.Guid UpdateSpecialConsideration(SpecialConsiderationDataContract request);
	System.Guid UpdateSpecialProgram(SpecialProgramDataContract request);
	System.Guid UpdateSpecialProgramType(SpecialProgramTypeDataContract request);
	System.Guid UpdateSupplier(SupplierDataContract request);
	System.Guid UpdateTaskProgression(TaskProgressionDataContract request);
	System.Guid UpdateTaskProgressionData(TaskProgressionDataDataContract request);
	System.Guid UpdateTaskProgressionDetail(TaskProgressionDetailDataContract request);
	System.Guid UpdateTenant(TenantDataContract request);
	System.Guid UpdateTenantModule(TenantModuleDataContract request);
	System.Guid UpdateTenantThirdPartyConfiguration(TenantThirdPartyConfigurationDataContract request);
	System.Guid UpdateTenantType(TenantTypeDataContract request);
	System.Guid UpdateThirdParty(ThirdPartyDataContract request);
	System.Guid UpdateThirdPartySupplier(ThirdPartySupplierDataContract request);
	System.Guid UpdateWarningCode(WarningCodeDataContract request);
	System.Guid UpdateWorkStation(WorkStationDataContract request);
	/// <summary>
	/// Takes the ServerNodeInformation type that GetListOfWorkflowServers returns and returns void,
	/// so the status change can be observed only by calling GetListOfWorkflowServers again.
	/// </summary>
	void UpdateWorkflowServerStatus(ServerNodeInformation request);

	}
}
