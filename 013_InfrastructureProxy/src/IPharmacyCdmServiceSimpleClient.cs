/*
 * Declares a synchronous client contract with hundreds of operations over the imported
 * data-contract types: products, packs, prices, compound recipes, health professionals,
 * establishments, tenants, users, configurations and reference data. Every operation takes at most
 * one argument and returns one value or nothing. The argument is a key (usually a Guid, sometimes
 * a string, long, enum or nullable Guid), a set of keys, or one request contract. Members form
 * verb families (Create, Read, ReadAll, ReadListOf, Search, Update, Delete) whose members mostly
 * share argument and result shapes. The interface holds no state and fixes no call order between
 * its members.
 */
namespace Infrastructure.Proxy
{
	using Infrastructure.DataContract.CDM;
	using Infrastructure.DataContract.CDM.Enum;
	using Infrastructure.DataContract.CDM.Meta;
	using Infrastructure.DataContract.Common;
	using Infrastructure.DataContract.Patient;
	using Infrastructure.DataContract.Pricing;
	using Infrastructure.DataContract.Search;
	using Infrastructure.DataContract.Session;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using EnumPriceType = Infrastructure.DataContract.Enum.PriceType;

	/// <summary>
	/// Members appear in ordinal, case-sensitive name order. For example, ReadAllWorkStations
	/// precedes ReadAllergenType because uppercase W sorts before lowercase e, so a new member's
	/// place follows from its name. Every implementing class must supply every member, so adding a
	/// declaration breaks each implementer until it is updated.
	/// </summary>
	public interface IPharmacyCdmServiceSimpleClient
	{
		/// <summary>
		/// The Activate members return nothing, so through the signature a caller can only observe
		/// normal completion or a thrown exception.
		/// </summary>
		void ActivateCompoundRecipe(CompoundRecipeActivationDataContract request);
		/// <summary>
		/// Guid parameters are named uniqueId in some members and request in others, as here.
		/// Callers using named arguments must match whichever name each member declares.
		/// </summary>
		void ActivateDeactivationPack(Guid request);
		/// <summary>
		/// The result is a string array rather than a Guid, so it cannot be passed directly to
		/// members that take Guid keys.
		/// </summary>
		string[] BatchCreateInventoryDevices(BatchCreateInventoryDeviceDataContract request);
		/// <summary>
		/// BatchUpdate reports an int rather than a key. BatchUpdateSearch returns a List, which
		/// callers may index, sort or extend, unlike the IEnumerable results elsewhere.
		/// </summary>
		int BatchUpdate(ProductBatchUpdateDataContract request);
		List<ProductBatchUpdateResultDataContract> BatchUpdateSearch(BatchUpdateSearchDataContract request);
		/// <summary>
		/// The three pricing calculations share one request type and one result type. The same
		/// PricingCalculationDataContract can be sent to any of them, and their results can be
		/// handled by one code path.
		/// </summary>
		PricingCalculationResultDataContract CalculatePricing(PricingCalculationDataContract request);
		PricingCalculationResultDataContract CalculatePricingRamqPmp(PricingCalculationDataContract request);
		PricingCalculationResultDataContract CalculatePricingRamqPpb(PricingCalculationDataContract request);
		/// <summary>
		/// These checks pair by name with ResetToDefaultCompoundRecipe and
		/// ResetToDefaultCompoundRecipeIngredient further down. Nothing in the signatures forces a
		/// check before a reset, so any such ordering has to be kept by the caller.
		/// </summary>
		bool CanResetToDefaultCompoundRecipe(Guid uniqueId);
		bool CanResetToDefaultCompoundRecipeIngredient(Guid uniqueId);
		Guid CopyCompoundRecipe(Guid uniqueId);
		/// <summary>
		/// User creation returns a dedicated result contract, and disclaimer creation returns
		/// nothing, instead of the Guid most Create members return. Code that treats all Create
		/// members alike must handle these separately.
		/// </summary>
		ApplicationUserCreationResultDataContract CreateApplicationUser(ApplicationUserDataContract request);
		void CreateApplicationUserDisclaimer(ApplicationUserAcceptedDisclaimerDataContract request);
		/// <summary>
		/// The Create members mostly take one contract and return a Guid. CreateEstablishment,
		/// CreateEstablishmentAndThirdParty, CreateHealthProfessional and
		/// CreateHealthProfessionalThirdParty instead return the contract type they receive, and
		/// CreateInventory returns nothing.
		/// </summary>
		Guid CreateCatalog(CatalogDataContract request);
		Guid CreateCompoundRecipe(CompoundRecipeDataContract request);
		Guid CreateCompoundRecipeIngredient(CompoundRecipeIngredientDataContract request);
		Guid CreateConfiguration(ConfigurationDataContract request);
		Guid CreateDevice(DeviceDataContract request);
		Guid CreateDeviceConfiguration(DeviceConfigurationDataContract request);
		/// <summary>
		/// The signature does not say whether the returned contract is the argument itself or a new
		/// object, so callers should read results from the returned value rather than from the one
		/// they passed.
		/// </summary>
		EstablishmentDataContract CreateEstablishment(EstablishmentDataContract request);
		EstablishmentDataContract CreateEstablishmentAndThirdParty(EstablishmentDataContract request);
		Guid CreateExternalProviderConfiguration(ExternalProviderConfigurationDataContract request);
		HealthProfessionalDataContract CreateHealthProfessional(HealthProfessionalDataContract request);
		Guid CreateHealthProfessionalLicense(HealthProfessionalLicenseDataContract request);
		HealthProfessionalThirdPartyDataContract CreateHealthProfessionalThirdParty(HealthProfessionalThirdPartyDataContract request);
		void CreateInventory(InventoryDataContract request);
		Guid CreateLabTest(LabTestDataContract request);
		Guid CreateLabTestDefinition(LabTestDefinitionDataContract request);
		/// <summary>
		/// No argument selects between insert and update in the CreateOrUpdate members. Each of
		/// them returns a Guid except CreateOrUpdateConfigurations, which returns nothing.
		/// </summary>
		Guid CreateOrUpdateCompleteCard(CardDataContract request);
		Guid CreateOrUpdateCompoundRecipeAndIngredients(CompoundRecipeDataContract request);
		void CreateOrUpdateConfigurations(ConfigurationsDataContract request);
		Guid CreateOrUpdateHealthProfessionalLicenseInSilentMode(HealthProfessionalLicenseDataContract request);
		Guid CreateOrUpdateInSilenceModeProductCategory(ProductCategoryDataContract request);
		Guid CreateOrUpdateInventoryByUpc(CreateOrUpdateInventoryByUpcDataContract request);
		Guid CreatePack(PackDataContract request);
		Guid CreatePackConfiguration(PackConfigurationDataContract request);
		Guid CreatePackSize(PackSizeDataContract request);
		Guid CreatePackThirdPartyCoverage(PackThirdPartyCoverageDataContract request);
		Guid CreatePrice(PriceDataContract request);
		Guid CreateProduct(ProductDataContract request);
		Guid CreateProductCategory(ProductCategoryDataContract request);
		Guid CreateProductConfiguration(ProductConfigurationDataContract request);
		Guid CreateProductIdentifier(ProductIdentifierDataContract request);
		Guid CreateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract request);
		Guid CreateReportTemplate(ReportTemplateDataContract request);
		Guid CreateTaskProgression(TaskProgressionDataContract request);
		Guid CreateTaskProgressionData(TaskProgressionDataDataContract request);
		Guid CreateTenantModule(TenantModuleDataContract request);
		Guid CreateTenantThirdPartyConfiguration(TenantThirdPartyConfigurationDataContract request);
		/// <summary>
		/// These use the prefix CreateUpdate rather than CreateOrUpdate, so a search for the
		/// CreateOrUpdate family will not find them. Both return a Guid.
		/// </summary>
		Guid CreateUpdatePackMeta(PackMetaDataContract request);
		Guid CreateUpdateProductMeta(ProductMetaDataContract request);
		/// <summary>
		/// This is the only Delete member keyed by an enum value rather than a Guid or a contract,
		/// and it returns an int. EnumPriceType is the alias declared above the interface.
		/// </summary>
		int DeleteAllPricesByType(EnumPriceType request);
		/// <summary>
		/// Delete results differ: DeleteCard and DeleteConfigurations return nothing,
		/// DeleteAllPricesByType returns an int, and every other Delete member returns a Guid.
		/// </summary>
		void DeleteCard(Guid uniqueId);
		Guid DeleteCompoundRecipe(Guid uniqueId);
		Guid DeleteCompoundRecipeIngredient(Guid uniqueId);
		Guid DeleteConfiguration(Guid uniqueId);
		/// <summary>
		/// The parameter is an array of the base data-contract type, so the compiler accepts any
		/// derived contract in it. Which derived types are meaningful is not expressed by the
		/// signature.
		/// </summary>
		void DeleteConfigurations(Infrastructure.DataContract.DataContractBase[] request);
		Guid DeleteExternalProviderConfiguration(Guid uniqueId);
		Guid DeleteLabTest(Guid uniqueId);
		Guid DeleteLabTestDefinition(Guid uniqueId);
		Guid DeletePackConfiguration(Guid uniqueId);
		Guid DeletePackSize(Guid uniqueId);
		Guid DeleteProductCategory(Guid uniqueId);
		Guid DeleteProductConfiguration(Guid uniqueId);
		Guid DeleteProductIdentifier(Guid uniqueId);
		Guid DeleteReportTemplate(Guid uniqueId);
		/// <summary>
		/// This Delete takes a request contract instead of a Guid, so it cannot be called with just
		/// the uniqueId that ReadTenantThirdPartyConfigurationByUniqueId takes.
		/// </summary>
		Guid DeleteTenantThirdPartyConfiguration(DeleteTenantThirdPartyConfigurationDataContract request);
		/// <summary>
		/// Export yields a Guid, so exported content itself cannot be received through this call's
		/// return value.
		/// </summary>
		Guid Export(ExportDataContract request);
		CommunicationResponseCodeDataContract[] FindCommunicationResponseCodes(FindCommunicationResponseCodeParametersDataContract request);
		/// <summary>
		/// GetAdminFormUniqueIds and GetDuplicatedData take no argument, so a caller cannot narrow
		/// their results through this interface.
		/// </summary>
		List<Guid> GetAdminFormUniqueIds();
		GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract GetClinicalServiceSubTypeClaimByThirdParty(GetClinicalServiceSubTypeClaimByThirdPartyDataContract request);
		GetClinicalServiceSubTypeClaimsResultDataContract GetClinicalServiceSubTypeClaims(GetClinicalServiceSubTypeClaimsDataContract request);
		DetailedDuplicatedCdmProductDataContract GetDetailedDuplicatedProductInformation(DetailedDuplicatedCdmProductParameterDataContract request);
		DuplicatedProductInformationDataContract[] GetDuplicatedData();
		/// <summary>
		/// GetPriceCodeDescription maps one string to one string. The next member takes a string
		/// array and returns an array of result contracts, so a caller with many codes can make one
		/// call instead of many.
		/// </summary>
		string GetPriceCodeDescription(string request);
		NegotiatedPriceCodeResultDataContract[] GetPriceCodeIsNegotiatedByListOfPriceCode(string[] request);
		PricingQuoteResultsDataContract GetQuote(PricingQuoteDataContract request);
		/// <summary>
		/// The Is, Can and Product-prefixed checks return bool, except IsHighestPriorityAvailable,
		/// whose result contract cannot be used directly as a condition.
		/// </summary>
		bool IsAllProductsCoveredRamq(ReadCompoundProductsRamqCoveragesDataContract request);
		bool IsGenericChangeAllowed(IsGenericChangeAllowedDataContract request);
		IsHighestPriorityAvailableResultDataContract IsHighestPriorityAvailable(IsHighestPriorityAvailableCriteriaDataContract request);
		bool IsRamqPpbPrice(ReadPriceForDateDataContract request);
		ConsentFormDataContract[] ListConsentForms();
		Guid MatchHealthProfessionalWithEstablishment(MatchHealthProfessionalWithEstablishmentDataContract request);
		/// <summary>
		/// MergeProduct returns a dedicated result contract rather than a key, so callers read the
		/// outcome from that object.
		/// </summary>
		ProductMergeResultDataContract MergeProduct(ProductMergeMetaDataContract request);
		bool ProductHasCategory(ReadProductCategoriesByProductAndCategoryDataContract request);
		bool ProductIsAnyGeneric(Guid request);
		/// <summary>
		/// ProductSearch returns SearchProductResultDataContract items. SearchProduct and
		/// SearchGeneric further down return ProductSearchResultDataContract items, a distinct type
		/// despite the similar name, so results from these members cannot share one handler.
		/// </summary>
		AggregateSearchResultDataContract<SearchProductResultDataContract> ProductSearch(CdmProductSearchCriteriaDataContract request);
		AdministrationRouteDataContract ReadAdministrationRoute(Guid uniqueId);
		/// <summary>
		/// The ReadAll members return whole sets. Most take no argument, but several take a Guid or
		/// a request contract, such as ReadAllApplicationUsersByTenant.
		/// </summary>
		CompoundRecipeDataContract[] ReadAllActiveCompoundRecipes();
		CompoundRecipeResponseDataContract[] ReadAllActiveCompoundRecipesLight();
		AllergenTypeDetailDataContract[] ReadAllAllergenTypeDetails();
		AllergenTypeDataContract[] ReadAllAllergenTypes();
		ApplicationUserDataContract[] ReadAllApplicationUsersByTenant(Guid request);
		/// <summary>
		/// Some members return IEnumerable&lt;T&gt; instead of an array. IEnumerable has no Count
		/// property or indexer, so a caller needing either, or enumerating more than once, should
		/// copy the result into a list first.
		/// </summary>
		IEnumerable<AppointmentTypeDataContract> ReadAllAppointmentTypes();
		ReadAllByProductCategoriesResultDataContract[] ReadAllByProductCategories(ReadAllByProductCategoriesDataContract request);
		/// <summary>
		/// The input is any IEnumerable&lt;string&gt;, so a List, an array or a query can be passed
		/// without conversion. A Dictionary indexer throws KeyNotFoundException for an absent key,
		/// so callers should look up with TryGetValue.
		/// </summary>
		Dictionary<string, List<PackDataContract>> ReadAllByProductIdentifier(IEnumerable<string> request);
		IEnumerable<ProductCategoryDataContract> ReadAllByProductsAndCategory(ReadProductCategoriesByProductAndCategoryDataContract request);
		CardBeneficiaryDataContract[] ReadAllCardBeneficiary(Guid request);
		CardDataContract[] ReadAllCards(ReadAllCardDataContract request);
		CardDataContract[] ReadAllCardsWithWithPresentation();
		ChainDataContract[] ReadAllChains();
		IEnumerable<ClinicalServiceSubTypeDataContract> ReadAllClinicalServiceSubType();
		CodesetDataContract[] ReadAllCodesetFromThirdParty(ReadCodesetFromReferenceDataContract request);
		CompoundRecipeIngredientDataContract[] ReadAllCompoundRecipeIngredient(Guid uniqueId);
		CompoundRecipeDataContract[] ReadAllCompoundRecipes();
		IEnumerable<CompoundSpecialConsiderationDataContract> ReadAllCompoundSpecialConsideration(CompoundingTypeDetailParameterDataContract request);
		CompoundRecipeDataContract[] ReadAllCompoundSummary();
		IEnumerable<CompoundingDetailDataContract> ReadAllCompoundingDetail(Guid request);
		IEnumerable<CompoundingTypeDataContract> ReadAllCompoundingType();
		IEnumerable<CompoundingTypeDetailDataContract> ReadAllCompoundingTypeDetail(CompoundingTypeDetailParameterDataContract request);
		ConfigurationDataContract[] ReadAllConfigurations();
		/// <summary>
		/// The enum type is written with its full namespace because
		/// Infrastructure.DataContract.Enum is not among the imports. The other fully qualified
		/// enum parameters below follow the same rule.
		/// </summary>
		ConfigurationDataContract[] ReadAllConfigurationsByGroup(Infrastructure.DataContract.Enum.GroupParameter request);
		CountryDataContract[] ReadAllCountries();
		CreatinineClearanceFormulaDataContract[] ReadAllCreatinineClearanceFormula();
		/// <summary>
		/// Input and output share the ReadPriceForDateDataContract element type. The signature does
		/// not promise that the result has the same count or order as the input.
		/// </summary>
		IEnumerable<ReadPriceForDateDataContract> ReadAllDefaultAacPrices(IEnumerable<ReadPriceForDateDataContract> request);
		IEnumerable<DispensingOptionDataContract> ReadAllDispensingOption();
		string[] ReadAllDistinctFeeCode();
		DomainDataContract[] ReadAllDomains();
		EstablishmentTypeDataContract[] ReadAllEstablishmentTypes();
		ExternalProviderConfigurationDataContract[] ReadAllExternalProviderConfiguration();
		FormDataContract[] ReadAllForms();
		IEnumerable<PriceDataContract> ReadAllFromPacks(ReadPricesByPacks request);
		HealthProfessionalDataContract[] ReadAllHealthProfessionalByUniqueIds(GuidListDataContract request);
		HealthProfessionalEstablishmentDataContract[] ReadAllHealthProfessionalEstablishments(Guid request);
		/// <summary>
		/// Batched reads take keys in several shapes: Guid[] as here, GuidListDataContract for the
		/// ReadListOf members, IEnumerable&lt;Guid&gt; for ReadApplicationUserPersons, and
		/// List&lt;Guid&gt; for ReadAllProductsIngredients. Callers must convert to the shape each
		/// member declares.
		/// </summary>
		HealthProfessionalLicenseDataContract[] ReadAllHealthProfessionalLicenses(Guid[] request);
		HealthProfessionalRestrictionDataContract[] ReadAllHealthProfessionalRestrictions(Guid request);
		HealthProfessionalSpecialtyDataContract[] ReadAllHealthProfessionalSpecialties(Guid request);
		IEnumerable<ProductIngredientDataContract> ReadAllIngredientsByProduct(GuidListDataContract request);
		InventoryDataContract[] ReadAllInventories(Guid request);
		IEnumerable<LabTestDataContract> ReadAllLabTests(bool request);
		ManufacturerDataContract[] ReadAllManufacturers();
		PackDataContract[] ReadAllPack(Guid request);
		IEnumerable<PackDataContract> ReadAllPackByProductUniqueIds(GuidListDataContract request);
		/// <summary>
		/// The singular form takes one Guid and the plural form a Guid array. Both return
		/// PackSizeDataContract[], so switching between them leaves result handling unchanged.
		/// </summary>
		PackSizeDataContract[] ReadAllPackSizesByPackUniqueId(Guid request);
		PackSizeDataContract[] ReadAllPackSizesByPackUniqueIds(Guid[] request);
		PackThirdPartyCoverageDataContract[] ReadAllPackThirdPartyCoverages(Guid request);
		PackUnitDataContract[] ReadAllPackUnit();
		PackDataContract[] ReadAllPacksByProductUniqueIds(Guid[] request);
		IEnumerable<CategoryThirdPartyDataContract> ReadAllParentCategoryThirdParties(ReadAllParentCategoryThirdPartiesDataContract request);
		IEnumerable<PersonalRelationshipDataContract> ReadAllPersonalRelationship();
		ApplicationUserDataContract[] ReadAllPharmacistUsersByTenant(ReadAllPharmacistByTenantDataContract request);
		ApplicationUserDataContract[] ReadAllPharmacyUsersByTenant(Guid request);
		PriceByQuantityDataContract[] ReadAllPriceByQuantity(Guid request);
		PriceDataContract[] ReadAllPricesWithDefaultAac(ReadPriceForDateDataContract request);
		IEnumerable<PricingGridDataContract> ReadAllPricingGrids();
		IEnumerable<PricingPolicyDataContract> ReadAllPricingPolicies();
		ProductCategoryDataContract[] ReadAllProductCategories(Guid request);
		ProductClassificationDataContract[] ReadAllProductClassifications(Guid request);
		ProductImageDataContract[] ReadAllProductImages(Guid[] request);
		ProductIngredientDataContract[] ReadAllProductIngredients(Guid request);
		IEnumerable<ProductIngredientDataContract> ReadAllProductIngredientsByIngredient(Guid request);
		ProductSigDataContract[] ReadAllProductSigs(Guid request);
		ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyPrograms(Guid request);
		ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyProgramsByProductAndThirdParty(ReadProductThirdPartyCoverageDataContract request);
		ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyProgramsByProductPackAndThirdParty(ReadPackThirdPartyCoverageDataContract request);
		ProductThirdPartySpecialConsiderationDataContract[] ReadAllProductThirdPartySpecialConsiderationsByPackAndThirdParty(ReadPackThirdPartyCoverageDataContract request);
		ProductThirdPartySpecialConsiderationDataContract[] ReadAllProductThirdPartySpecialConsiderationsByProductAndThirdParty(ReadProductThirdPartyCoverageDataContract request);
		ProductWarningCodeDataContract[] ReadAllProductWarningCodes(Guid request);
		/// <summary>
		/// This takes a List&lt;Guid&gt; and returns one aggregate contract rather than an array.
		/// ReadAllIngredientsByProduct above takes a GuidListDataContract and returns
		/// IEnumerable&lt;ProductIngredientDataContract&gt;.
		/// </summary>
		ProductsIngredientsDataContract ReadAllProductsIngredients(List<Guid> request);
		/// <summary>
		/// Both members group arrays under Guid keys. Indexing with an absent key throws
		/// KeyNotFoundException, so keys that may be missing should be read with TryGetValue.
		/// </summary>
		Dictionary<Guid, ProductThirdPartyProgramDataContract[]> ReadAllProductsThirdPartyProgramsByProductPackAndThirdParty(ReadProductsThirdPartyCoverageDataContract request);
		Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]> ReadAllProductsThirdPartySpecialConsiderationsByProductAndThirdParty(ReadProductsThirdPartyCoverageDataContract request);
		ProfessionalTypeDataContract[] ReadAllProfessionalTypes();
		ProvinceDataContract[] ReadAllProvince();
		IEnumerable<RoleDataContract> ReadAllRole();
		RoleAccessDataContract[] ReadAllRoleAccessByCurrentApplicationUser();
		IEnumerable<RoleAccessDataContract> ReadAllRoleAccessByRole(Guid request);
		SpecialProgramDataContract[] ReadAllSpecialProgram();
		SpecialProgramTypeDataContract[] ReadAllSpecialProgramTypes();
		SupplierDataContract[] ReadAllSuppliers();
		TaskProgressionDataDataContract[] ReadAllTaskProgressionData(Guid request);
		TenantModuleDataContract[] ReadAllTenantModule();
		TenantThirdPartyConfigurationDataContract[] ReadAllTenantThirdPartyConfigurationByThirdParties(TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract request);
		TenantThirdPartyConfigurationDataContract[] ReadAllTenantThirdPartyConfigurations();
		IEnumerable<TenantThirdPartyConfigurationDataContract> ReadAllTenantThirdPartyConfigurationsForTenants(ReadTenantThirdPartyConfigurationsDataContract request);
		TenantDataContract[] ReadAllTenants();
		ThirdPartyDataContract[] ReadAllThirdParties();
		IEnumerable<ThirdPartySpecialConsiderationDataContract> ReadAllThirdPartySpecialConsiderations(Guid request);
		ThirdPartySupplierDataContract[] ReadAllThirdPartySupplier();
		ApplicationUserAccessesDataContract[] ReadAllUserAccesses(ReadAllUserAccessesDataContract request);
		WorkStationDataContract[] ReadAllWorkStations();
		/// <summary>
		/// The single-item Read members mostly take a Guid named uniqueId and return one contract.
		/// Others take a Guid named request, a string, a long, an enum or a criteria contract.
		/// </summary>
		AllergenTypeDataContract ReadAllergenType(Guid uniqueId);
		AllergenTypeDetailDataContract ReadAllergenTypeDetail(Guid uniqueId);
		AllergenTypeDetailDataContract ReadAllergenTypeDetailByStandardType(ReadAllergenTypeDetailByStandardTypeDataContract request);
		AllergenTypeDataContract ReadAllergenTypeForAllergenTypeDetail(Guid uniqueId);
		ApplicationNodeDataContract ReadApplicationNodeByWorkstation(Guid request);
		ApplicationUserDataContract ReadApplicationUser(ReadApplicationUserRequestDataContract request);
		ApplicationUserDataContract ReadApplicationUserByHealthProfessionalId(Guid request);
		/// <summary>
		/// Some lookups take a string instead of a Guid: login here, and further down domain name,
		/// form abbreviation, manufacturer code, pricing-grid path, price code, printing-template
		/// name, supplier code and UPC.
		/// </summary>
		ApplicationUserDataContract ReadApplicationUserByLogin(string request);
		ApplicationUserDataContract ReadApplicationUserByUniqueId(Guid uniqueId);
		ApplicationUserAcceptedDisclaimerDataContract[] ReadApplicationUserDisclaimerExpiredForUser(Guid uniqueId);
		ApplicationUserDataContract[] ReadApplicationUserForDisplay(Guid request);
		ApplicationUserPersonDataContract[] ReadApplicationUserPersons(IEnumerable<Guid> request);
		IEnumerable<AppointmentTypeDataContract> ReadAppointmentTypes(GuidListDataContract request);
		InventoryByUpcSearchResultsDataContract[] ReadByUpc(string[] request);
		CardDataContract ReadCard(Guid uniqueId);
		CardBeneficiaryDataContract ReadCardBeneficiary(Guid uniqueId);
		CardDataContract ReadCardByFilter(ReadCardDataContract request);
		IEnumerable<CategoryThirdPartyDataContract> ReadCategoryThirdPartyByParentUniqueId(ReadCategoryThirdPartyByParentDataContract request);
		/// <summary>
		/// No argument is taken, so the tenant returned cannot be chosen by the caller through this
		/// signature.
		/// </summary>
		TenantDataContract ReadCdmMasterTenant();
		ChainDataContract ReadChain(Guid uniqueId);
		SpecialConsiderationDataContract[] ReadChildrenSpecialConsiderations(Guid request);
		ClassificationDataContract ReadClassification(Guid uniqueId);
		ClassificationDataContract[] ReadClassificationByValues(ReadClassificationByCriteriaDataContract request);
		ClinicalServiceSubTypeDataContract ReadClinicalServiceSubType(ReadClinicalServiceSubTypeDataContract request);
		ClinicalServiceSubTypeClaimDataContract ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype(ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract request);
		IEnumerable<ClinicalServiceSubTypeDataContract> ReadClinicalServiceSubTypesByClinicalServiceIds(ReadClinicalServiceSubTypesByClinicalServiceIdsDataContract request);
		CodesetDataContract ReadCodeset(Guid uniqueId);
		CodesetDataContract[] ReadCodesetFromCodeSystem(ReadCodesetFromReferenceDataContract request);
		CodesetDataContract[] ReadCodesetFromReference(ReadCodesetFromReferenceDataContract request);
		/// <summary>
		/// ReadCodesetFromReference returns a flat array for one request, while this member returns
		/// arrays grouped under Guid keys. As with the other Dictionary results, an absent key
		/// throws on indexer access.
		/// </summary>
		Dictionary<Guid, CodesetDataContract[]> ReadCodesetFromReferences(ReadCodesetFromReferencesDataContract request);
		CodesetDataContract[] ReadCodesetFromSource(ReadCodesetFromThirdPartyDataContract request);
		CommunicationResponseCodeDataContract ReadCommunicationResponseCode(Guid uniqueId);
		CompoundRecipeDataContract ReadCompoundRecipe(Guid uniqueId);
		CompoundRecipeIngredientDataContract ReadCompoundRecipeIngredient(Guid uniqueId);
		CompoundRecipeDataContract ReadCompoundRecipeWithIngredients(ReadCompoundRecipeWithIngredientsDataContract request);
		CompoundingDetailDataContract ReadCompoundingDetail(Guid uniqueId);
		ReadCompoundingInfosResultDataContract ReadCompoundingInfos(ReadCompoundingInfosDataContract request);
		CompoundingTypeDataContract ReadCompoundingType(Guid uniqueId);
		ConfigurationDataContract ReadConfiguration(ReadConfigurationDataContract request);
		ConfigurationDataContract[] ReadConfigurationCascade(ReadConfigurationCascadeDataContract request);
		ConfigurationsDataContract ReadConfigurations(ReadConfigurationsDataContract request);
		/// <summary>
		/// ReadConnectedUsers, ReadLoginAttempts and ReadHealthProfessionalByLicense return
		/// List&lt;T&gt;, which callers may change in place, whereas array results have a fixed
		/// length.
		/// </summary>
		List<ConnectedUserDataContract> ReadConnectedUsers();
		ConsentFormDataContract ReadConsentForm(Guid uniqueId);
		DecodedSigDataContract[] ReadDecodedSig(ReadDecodedSigDataContract request);
		/// <summary>
		/// This is the only member taking a nullable Guid, so null is a legal argument. What null
		/// selects is not expressed by the signature.
		/// </summary>
		InventoryDataContract ReadDefaultInventory(Guid? request);
		DeviceDataContract ReadDevice(Guid uniqueId);
		DeviceConfigurationDataContract[] ReadDeviceConfigurationByProperties(ReadDeviceConfigurationByPropertyDataContract request);
		/// <summary>
		/// Any sequence of keys can be passed here. ReadProductPacksByDevices further down returns
		/// the same element type from a GuidListDataContract.
		/// </summary>
		ProductPackForDeviceAggregateDataContract[] ReadDeviceForPacks(IEnumerable<Guid> request);
		DeviceDataContract[] ReadDevices(DeviceReadParamDataContract request);
		CdmDisPrescriptionDataContract ReadDisPrescription(ReadDisPrescriptionDataContract request);
		CdmDisPrescriptionRequestDataContract ReadDisPrescriptionRequest(ReadDisPrescriptionRequestDataContract request);
		DispensingOptionDataContract ReadDispensingOption(Guid uniqueId);
		DomainDataContract ReadDomain(Guid uniqueId);
		DomainDataContract ReadDomainByName(string request);
		EstablishmentDataContract ReadEstablishment(Guid uniqueId);
		EstablishmentDataContract ReadEstablishmentAndThirdParty(ReadEstablishmentAndThirdPartyDataContract request);
		EstablishmentDataContract ReadEstablishmentByTenantId(TenantDataContract request);
		EstablishmentThirdPartyDataContract ReadEstablishmentThirdParty(ReadEstablishmentAndThirdPartyDataContract request);
		EstablishmentTypeDataContract ReadEstablishmentType(Guid uniqueId);
		HealthProfessionalExtendedDataContract[] ReadExtendedListOfHealthProfessionals(GuidListDataContract request);
		ExternalProviderConfigurationDataContract ReadExternalProvider(Guid uniqueId);
		ExternalProviderStatusDataContract ReadExternalProviderStatus(Guid request);
		ExternalProviderStatusDataContract[] ReadExternalProvidersStatus();
		ConfigurationsDataContract ReadFastUserSwitchConfigurations(Guid request);
		FinalPackRedirectionsResultDataContract ReadFinalPackRedirection(FinalPackRedirectionCriteriaDataContract request);
		FormDataContract ReadForm(Guid uniqueId);
		FormDataContract ReadFormByAbbreviation(string request);
		FormDataContract ReadFormByProductUniqueId(Guid request);
		HealthProfessionalDataContract ReadHealthProfessional(Guid uniqueId);
		List<HealthProfessionalDataContract> ReadHealthProfessionalByLicense(ReadHealthProfessionalByLicenseDataContract request);
		HealthProfessionalEstablishmentDataContract ReadHealthProfessionalEstablishment(Guid uniqueId);
		/// <summary>
		/// This is the only member returning a nullable Guid, so callers must test HasValue before
		/// using the result as a key.
		/// </summary>
		Guid? ReadHealthProfessionalFromApplicationUser(Guid request);
		HealthProfessionalLicenseDataContract ReadHealthProfessionalLicense(Guid uniqueId);
		HealthProfessionalLicenseDataContract ReadHealthProfessionalLicenseByType(HealthProfessionalReadILicenseByTypeInfoDataContract request);
		HealthProfessionalDataContract[] ReadHealthProfessionalsAndThirdParty(HealthProfessionalThirdPartyReadCriteriaDataContract request);
		ImageDataContract ReadImage(Guid uniqueId);
		IngredientDataContract ReadIngredient(Guid uniqueId);
		/// <summary>
		/// The argument is an array of request contracts, and the result element type has no
		/// DataContract suffix, unlike almost every other result here.
		/// </summary>
		ProductInformationInventoryDevice[] ReadInventoryDeviceProductsInformations(ReadPrescriptionDataContextProductDataContract[] request);
		ReadInventoryHistoryResultDataContract[] ReadInventoryHistoryByCriteria(ReadInventoryHistoryCriteriaDataContract request);
		LabTestDataContract ReadLabTest(Guid uniqueId);
		LabTestDefinitionDataContract ReadLabTestDefinition(Guid uniqueId);
		ListDataContract ReadList(ReadListArgumentDataContract request);
		ExternalProviderConfigurationDataContract[] ReadListExternalProviderConfigurationByServiceUniqueIds(GuidListDataContract request);
		ListItemDataContract ReadListItem(Guid uniqueId);
		/// <summary>
		/// Every ReadListOf member takes a GuidListDataContract, and nearly all return arrays.
		/// ReadListOfCardBeneficiariesByCardUniqueIds, ReadListOfClinicalServiceSubTypes and
		/// ReadListOfLabTests return IEnumerable instead. No signature promises results in key
		/// order or one result per key.
		/// </summary>
		AdjudicatorConfigurationDataContract[] ReadListOfAdjudicatorConfigurations(GuidListDataContract request);
		AdministrationRouteDataContract[] ReadListOfAdministrationRoutes(GuidListDataContract request);
		AllergenTypeDetailDataContract[] ReadListOfAllergenTypeDetails(GuidListDataContract request);
		AllergenTypeDataContract[] ReadListOfAllergenTypes(GuidListDataContract request);
		ApplicationUserAcceptedDisclaimerDataContract[] ReadListOfApplicationUserAcceptedDisclaimers(GuidListDataContract request);
		ApplicationUserDataContract[] ReadListOfApplicationUsers(GuidListDataContract request);
		/// <summary>
		/// The IncludingDeleted variants for users and packs are separate members beside the plain
		/// forms, so the choice is made by which member is called, not by an argument.
		/// </summary>
		ApplicationUserDataContract[] ReadListOfApplicationUsersIncludingDeleted(GuidListDataContract request);
		CardBeneficiaryDataContract[] ReadListOfCardBeneficiaries(GuidListDataContract request);
		IEnumerable<CardBeneficiaryDataContract> ReadListOfCardBeneficiariesByCardUniqueIds(GuidListDataContract request);
		CardDataContract[] ReadListOfCards(GuidListDataContract request);
		CategoryThirdPartyDataContract[] ReadListOfCategoryThirdParties(GuidListDataContract request);
		ChainDataContract[] ReadListOfChains(GuidListDataContract request);
		ClassificationDataContract[] ReadListOfClassifications(GuidListDataContract request);
		IEnumerable<ClinicalServiceSubTypeDataContract> ReadListOfClinicalServiceSubTypes(GuidListDataContract request);
		CommunicationResponseCodeDataContract[] ReadListOfCommunicationResponseCodes(GuidListDataContract request);
		CompoundRecipeIngredientDataContract[] ReadListOfCompoundRecipeIngredients(GuidListDataContract request);
		CompoundRecipeDataContract[] ReadListOfCompoundRecipes(GuidListDataContract request);
		CompoundingDetailDataContract[] ReadListOfCompoundingDetails(GuidListDataContract request);
		CompoundingTypeDetailDataContract[] ReadListOfCompoundingTypeDetails(GuidListDataContract request);
		CompoundingTypeDataContract[] ReadListOfCompoundingTypes(GuidListDataContract request);
		ConfigurationDataContract[] ReadListOfConfigurations(GuidListDataContract request);
		ConsentFormDataContract[] ReadListOfConsentForms(GuidListDataContract request);
		CountryDataContract[] ReadListOfCountries(GuidListDataContract request);
		CreatinineClearanceFormulaDataContract[] ReadListOfCreatinineClearanceFormulas(GuidListDataContract request);
		DeviceParameterDataContract[] ReadListOfDeviceParameters(GuidListDataContract request);
		DeviceDataContract[] ReadListOfDevices(GuidListDataContract request);
		DispensingOptionDataContract[] ReadListOfDispensingOptions(GuidListDataContract request);
		EstablishmentThirdPartyDataContract[] ReadListOfEstablishmentThirdParties(GuidListDataContract request);
		EstablishmentTypeDataContract[] ReadListOfEstablishmentTypes(GuidListDataContract request);
		EstablishmentDataContract[] ReadListOfEstablishments(GuidListDataContract request);
		FormDataContract[] ReadListOfForms(GuidListDataContract request);
		HealthProfessionalEstablishmentDataContract[] ReadListOfHealthProfessionalEstablishments(GuidListDataContract request);
		HealthProfessionalLicenseDataContract[] ReadListOfHealthProfessionalLicenses(GuidListDataContract request);
		/// <summary>
		/// Despite its name, this returns full HealthProfessionalDataContract items, the same type
		/// as ReadListOfHealthProfessionals. Which fields are filled is not visible in the
		/// signature.
		/// </summary>
		HealthProfessionalDataContract[] ReadListOfHealthProfessionalNames(GuidListDataContract request);
		HealthProfessionalRestrictionDataContract[] ReadListOfHealthProfessionalRestrictions(GuidListDataContract request);
		HealthProfessionalDataContract[] ReadListOfHealthProfessionals(GuidListDataContract request);
		ImageDataContract[] ReadListOfImages(GuidListDataContract request);
		IngredientDataContract[] ReadListOfIngredients(GuidListDataContract request);
		InventoryDeviceDataContract[] ReadListOfInventoryDevices(GuidListDataContract request);
		IEnumerable<LabTestDataContract> ReadListOfLabTests(GuidListDataContract request);
		ListItemDataContract[] ReadListOfListItems(GuidListDataContract request);
		ManufacturerDataContract[] ReadListOfManufacturers(GuidListDataContract request);
		MappingTargetDataContract[] ReadListOfMappingTargets(GuidListDataContract request);
		MappingDataContract[] ReadListOfMappings(GuidListDataContract request);
		MedicalConditionDataContract[] ReadListOfMedicalConditions(GuidListDataContract request);
		PackSizeDataContract[] ReadListOfPackSizes(GuidListDataContract request);
		PackThirdPartyCoverageDataContract[] ReadListOfPackThirdPartyCoverages(GuidListDataContract request);
		PackUnitDataContract[] ReadListOfPackUnits(GuidListDataContract request);
		PackDataContract[] ReadListOfPacks(GuidListDataContract request);
		PackDataContract[] ReadListOfPacksIncludingDeleted(GuidListDataContract request);
		ParameterDataContract[] ReadListOfParameters(GuidListDataContract request);
		PersonalRelationshipDataContract[] ReadListOfPersonalRelationships(GuidListDataContract request);
		PriceByQuantityDataContract[] ReadListOfPriceByQuantities(GuidListDataContract request);
		PriceDataContract[] ReadListOfPrices(GuidListDataContract request);
		PricingGridDataContract[] ReadListOfPricingGrids(GuidListDataContract request);
		PricingPolicyDataContract[] ReadListOfPricingPolicies(GuidListDataContract request);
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
		SigDataContract[] ReadListOfSigs(GuidListDataContract request);
		SpecialConsiderationDataContract[] ReadListOfSpecialConsiderations(GuidListDataContract request);
		SpecialProgramTypeDataContract[] ReadListOfSpecialProgramTypes(GuidListDataContract request);
		SpecialProgramDataContract[] ReadListOfSpecialPrograms(GuidListDataContract request);
		SupplierDataContract[] ReadListOfSuppliers(GuidListDataContract request);
		TenantThirdPartyConfigurationDataContract[] ReadListOfTenantThirdPartyConfigurations(GuidListDataContract request);
		TenantTypeDataContract[] ReadListOfTenantTypes(GuidListDataContract request);
		TenantDataContract[] ReadListOfTenants(GuidListDataContract request);
		ThirdPartyDataContract[] ReadListOfThirdParties(GuidListDataContract request);
		ThirdPartySpecialConsiderationDataContract[] ReadListOfThirdPartySpecialConsiderations(GuidListDataContract request);
		ThirdPartySupplierDataContract[] ReadListOfThirdPartySuppliers(GuidListDataContract request);
		WarningCodeDataContract[] ReadListOfWarningCodes(GuidListDataContract request);
		WorkStationDataContract[] ReadListOfWorkStations(GuidListDataContract request);
		/// <summary>
		/// This is the batched counterpart of ReadPrintingTemplateByName further down: a string
		/// array in, an array of templates out.
		/// </summary>
		PrintingTemplateDataContract[] ReadListPrintingTemplateByName(string[] request);
		List<LoginAttemptDataContract> ReadLoginAttempts(ReadLoginAttemptsDataContract request);
		LoginInformationDataContract ReadLoginInformation(ReadLoginInformationDataContract request);
		ManufacturerDataContract ReadManufacturer(Guid uniqueId);
		ManufacturerDataContract ReadManufacturerByCode(string request);
		/// <summary>
		/// This takes a Guid[] directly, while ReadListOfSpecialConsiderations takes a
		/// GuidListDataContract. Both return SpecialConsiderationDataContract[].
		/// </summary>
		SpecialConsiderationDataContract[] ReadManySpecialConsiderations(Guid[] request);
		/// <summary>
		/// The markup comes back as a bare decimal, which keeps base-ten fractions such as 0.15
		/// exact, unlike double.
		/// </summary>
		decimal ReadMarkup(ReadMarkupDataContract request);
		MedicalConditionDataContract ReadMedicalCondition(Guid uniqueId);
		IEnumerable<NegotiatedMarkupDataContract> ReadNegotiatedMarkup(Guid request);
		PackDataContract ReadPack(Guid uniqueId);
		PackDataContract[] ReadPackByCriteria(ReadPackByCriteriaDataContract request);
		PackConfigurationDataContract ReadPackConfigurationByPackUniqueIdOrDefault(Guid request);
		PackCoverageDataContract[] ReadPackCoverages(ReadPackCoveragesDataContract request);
		PackSearchResultDataContract[] ReadPackSearchResultByCriteria(ReadPackSearchResultByCriteriaDataContract request);
		PackSizeDataContract ReadPackSize(Guid uniqueId);
		/// <summary>
		/// ReadPackSizeByUpc returns one result for one UPC string. ReadPackSizeByUpcList wraps the
		/// same element type in an AggregateSearchResultDataContract for a criteria contract.
		/// </summary>
		PackSizeSearchResultsDataContract ReadPackSizeByUpc(string request);
		AggregateSearchResultDataContract<PackSizeSearchResultsDataContract> ReadPackSizeByUpcList(PackSizeSearchCriteriaUpcDataContract request);
		PackThirdPartyCoverageDataContract ReadPackThirdPartyCoverage(ReadPackThirdPartyCoverageDataContract request);
		PackUnitDataContract ReadPackUnit(Guid uniqueId);
		PacksInformationsDataContract ReadPacksInformations(ReadPacksInformationsDataContract request);
		ParameterDataContract ReadParameter(Guid uniqueId);
		ParameterDataContract ReadParameterByProperty(Guid request);
		CdmPrescriptionDataContextDataContract ReadPrescriptionDataContext(ReadPrescriptionDataContextDataContract request);
		PriceDataContract ReadPrice(Guid uniqueId);
		PriceByQuantityDataContract ReadPriceByQuantity(Guid uniqueId);
		PriceDataContract ReadPriceByType(ReadPriceByTypeDataContract request);
		PricingGridDataContract ReadPricingGrid(Guid uniqueId);
		PricingGridDataContract ReadPricingGridByPath(string request);
		PricingPriceCodeDataContract ReadPricingInfo(PricingInfoReadDataContract request);
		PricingPolicyDataContract ReadPricingPolicy(Guid uniqueId);
		PricingPolicyDataContract ReadPricingPolicyByPriceCode(string request);
		PrintingTemplateDataContract ReadPrintingTemplateByName(string request);
		/// <summary>
		/// PrintingTemplateType is written without qualification, so it resolves through one of the
		/// using directives above, unlike the fully qualified enum parameters.
		/// </summary>
		PrintingTemplateDataContract ReadPrintingTemplateByType(PrintingTemplateType request);
		ProductDataContract ReadProduct(Guid uniqueId);
		ProductCategoryDataContract ReadProductCategory(Guid uniqueId);
		ProductClassificationDataContract ReadProductClassification(Guid uniqueId);
		ProductConfigurationDataContract ReadProductConfiguration(Guid uniqueId);
		ProductConfigurationDataContract ReadProductConfigurationByProductUniqueId(Guid request);
		ProductCoverageDataContract[] ReadProductCoverages(ReadProductCoveragesDataContract request);
		ProductFileDataContract[] ReadProductFile(ReadProductFileDataContract request);
		ProductIdentifierDataContract ReadProductIdentifier(Guid uniqueId);
		ProductIdentifierDataContract ReadProductIdentifierByProductUniqueId(Guid request);
		IEnumerable<string> ReadProductIdentifiersByDeviceUniqueId(Guid request);
		ProductImageDataContract ReadProductImage(Guid uniqueId);
		ProductIngredientDataContract ReadProductIngredient(Guid uniqueId);
		ProductInventoryDataContract ReadProductInventoryManagement(ReadProductInventoryDataContract request);
		ProductPackDataContract ReadProductPack(ReadProductPackDataContract request);
		List<ProductPackDataContract> ReadProductPacks(ReadProductPacksDataContract request);
		ProductPackForDeviceAggregateDataContract[] ReadProductPacksByDevices(GuidListDataContract request);
		ProductPackDataContract[] ReadProductPacksByIdentifier(ReadProductPacksByIdentifierDataContract request);
		Dictionary<Guid, ProductCoverageDataContract[]> ReadProductPacksCoverages(ReadProductPacksCoveragesDataContract request);
		InventoryPackDataContract[] ReadProductPacksInventory(ReadInventoryPackDataContract request);
		ProductSigDataContract ReadProductSig(Guid uniqueId);
		ProductThirdPartyCoverageDataContract ReadProductThirdPartyCoverage(Guid uniqueId);
		ProductThirdPartyProgramDataContract ReadProductThirdPartyProgram(Guid uniqueId);
		ProductThirdPartySpecialConsiderationDataContract ReadProductThirdPartySpecialConsideration(Guid uniqueId);
		ProductWarningCodeDataContract ReadProductWarningCode(Guid uniqueId);
		ProductsInformationsDataContract ReadProductsInformations(ReadProductsInformationsDataContract request);
		ProfessionalTypeDataContract ReadProfessionalType(Guid uniqueId);
		ProfessionalTypeDataContract ReadProfessionalTypeByStandardProfessionalType(Infrastructure.DataContract.Enum.StandardProfessionalType request);
		ProvinceDataContract ReadProvince(Guid uniqueId);
		ReportTemplateDataContract ReadReportTemplate(Guid uniqueId);
		IEnumerable<ReportTemplateDataContract> ReadReportTemplatesByReport(Infrastructure.DataContract.Enum.RoleAccessReport request);
		RoleDataContract ReadRole(Guid uniqueId);
		SigDataContract ReadSig(Guid uniqueId);
		SpecialConsiderationDataContract ReadSpecialConsideration(Guid uniqueId);
		SpecialConsiderationDataContract[] ReadSpecialConsiderations(Infrastructure.DataContract.Enum.SpecialConsiderationSubType request);
		SpecialConsiderationDataContract[] ReadSpecialConsiderationsByType(Infrastructure.DataContract.Enum.SpecialConsiderationType request);
		SpecialProgramDataContract ReadSpecialProgram(Guid uniqueId);
		SpecialProgramTypeDataContract ReadSpecialProgramType(Guid uniqueId);
		RoleAccessDataContract[] ReadSpecificRoleAccessByUser(ReadSpecificRoleAccessDataContract request);
		SupplierDataContract ReadSupplier(Guid uniqueId);
		SupplierDataContract ReadSupplierByCode(string request);
		TaskProgressionDataContract ReadTaskProgression(Guid uniqueId);
		TenantDataContract ReadTenant(Guid uniqueId);
		/// <summary>
		/// This tenant read is keyed by a long, unlike ReadTenant, which takes a Guid uniqueId.
		/// </summary>
		TenantDataContract ReadTenantById(long request);
		TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfigurationByThirdParty(Guid uniqueId);
		TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfigurationByUniqueId(Guid uniqueId);
		TenantTypeDataContract ReadTenantType(Guid uniqueId);
		ThirdPartyDataContract[] ReadThirdParties(ReadThirdPartiesDataContract request);
		CardThirdPartyDataContract[] ReadThirdPartiesFromCards(Guid[] request);
		ThirdPartyDataContract ReadThirdParty(Guid uniqueId);
		ThirdPartyDataContract ReadThirdPartyByStandardType(Infrastructure.DataContract.Enum.StandardThirdParty request);
		ThirdPartyDataContract ReadThirdPartyFromCard(Guid uniqueId);
		ThirdPartySupplierDataContract ReadThirdPartySupplier(ReadThirdPartySupplierDataContract request);
		ImageDataContract ReadThumbnail(Guid uniqueId);
		/// <summary>
		/// Only keys come back, so pack contracts need a further Read call.
		/// </summary>
		List<Guid> ReadUnmanagedInventoryPacks();
		IEnumerable<ApplicationUserDataContract> ReadUsersWithAccess(ReadUsersWithAccessDataContract request);
		WarningCodeDataContract ReadWarningCode(Guid uniqueId);
		WorkStationDataContract ReadWorkStation(Guid uniqueId);
		TenantDataContract ReadWorkStationTenant(Guid request);
		/// <summary>
		/// ResetAllInventories returns nothing, and the password reset returns a dedicated result
		/// contract, so success is read from that object or from the absence of an exception.
		/// </summary>
		void ResetAllInventories(ResetAllInventoriesDataContract request);
		ApplicationUserResetPasswordResultDataContract ResetPasswordApplicationUser(Guid uniqueId);
		/// <summary>
		/// All three ResetToDefault members take a uniqueId and return a Guid. Only the two
		/// compound-recipe resets have a matching CanResetToDefault check above;
		/// ResetToDefaultLabTest has none in this interface.
		/// </summary>
		Guid ResetToDefaultCompoundRecipe(Guid uniqueId);
		Guid ResetToDefaultCompoundRecipeIngredient(Guid uniqueId);
		Guid ResetToDefaultLabTest(Guid uniqueId);
		/// <summary>
		/// Most Search members wrap results in AggregateSearchResultDataContract&lt;T&gt;, with T
		/// the entity contract, so code written against that generic type can handle any of them.
		/// The exceptions follow below.
		/// </summary>
		AggregateSearchResultDataContract<AdministrationRouteDataContract> SearchAdministrationRoute(AdministrationRouteSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<AllergenDataContract> SearchAllergens(AllergenSearchCriteriaDataContract request);
		/// <summary>
		/// This returns only a Guid array for one identifier string. SearchProductByIdentifiers
		/// further down takes a List&lt;string&gt; and returns products grouped by string key.
		/// </summary>
		Guid[] SearchByProductIdentifier(string request);
		AggregateSearchResultDataContract<CardDataContract> SearchCards(CardSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<CatalogDataContract> SearchCatalog(ReadCatalogDataContract request);
		AggregateSearchResultDataContract<CategoryThirdPartyDataContract> SearchCategoryThirdParty(CategoryThirdPartySearchCriteriaDataContract request);
		AggregateSearchResultDataContract<ClassificationDataContract> SearchClassifications(ClassificationSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract> SearchClinicalServiceSubType(ClinicalServiceSubTypeSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<CommunicationResponseCodeDataContract> SearchCommunicationResponseCode(CommunicationResponseCodeSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<CompoundRecipeDataContract> SearchCompoundRecipe(CompoundRecipeSearchCriteriaDataContract request);
		/// <summary>
		/// This member and SearchHealthProfessionalAndThirdParty return a single contract despite
		/// the Search prefix, so code written for AggregateSearchResultDataContract&lt;T&gt; cannot
		/// consume them.
		/// </summary>
		EstablishmentDataContract SearchEstablishmentAndThirdParty(SearchEstablishmentThirdPartDataContract request);
		AggregateSearchResultDataContract<EstablishmentDataContract> SearchEstablishments(EstablishmentSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<FormDataContract> SearchForms(FormSearchCriteriaDataContract request);
		/// <summary>
		/// SearchGeneric and SearchProduct share the result element type but take different
		/// criteria types, so one result handler can serve both while request building differs.
		/// </summary>
		AggregateSearchResultDataContract<ProductSearchResultDataContract> SearchGeneric(ProductSearchGenericCriteriaDataContract request);
		AggregateSearchResultDataContract<HealthProfessionalDataContract> SearchHealthProfessional(HealthProfessionalSearchCriteriaDataContract request);
		HealthProfessionalDataContract SearchHealthProfessionalAndThirdParty(SearchHealthProfessionalThirdPartyDataContract request);
		AggregateSearchResultDataContract<IngredientDataContract> SearchIngredients(IngredientSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<ListItemDataContract> SearchListItem(ListItemSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<ManufacturerDataContract> SearchManufacturers(ManufacturerSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<MedicalConditionDataContract> SearchMedicalConditions(MedicalConditionSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<PackSizeSearchResultsDataContract> SearchPackSize(PackSizeSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<CdmPackSearchResultDataContract> SearchPacks(CdmPackSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<PricingPolicyDataContract> SearchPricingPolicies(PricingPolicySearchCriteriaDataContract request);
		AggregateSearchResultDataContract<ProductSearchResultDataContract> SearchProduct(ProductSearchCriteriaDataContract request);
		/// <summary>
		/// Results are grouped in lists under the input strings' keys. Use TryGetValue, since the
		/// indexer throws for an absent key.
		/// </summary>
		Dictionary<string, List<ProductDataContract>> SearchProductByIdentifiers(List<string> request);
		AggregateSearchResultDataContract<ProvinceDataContract> SearchProvince(ProvinceSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<SpecialConsiderationDataContract> SearchSpecialConsiderations(SpecialConsiderationSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<SpecialProgramTypeDataContract> SearchSpecialProgramTypes(SpecialProgramTypeSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<SpecialProgramDataContract> SearchSpecialPrograms(SpecialProgramSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<SupplierDataContract> SearchSuppliers(SupplierSearchCriteriaDataContract request);
		AggregateSearchResultDataContract<ThirdPartyDataContract> SearchThirdParties(ThirdPartySearchCriteriaDataContract request);
		AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract> SearchThirdPartySpecialConsideration(ThirdPartySpecialConsiderationSearchCriteriaDataContract request);
		void SetUserCyvivexAccess(SetUserCyvivexAccessDataContract request);
		/// <summary>
		/// Undelete returns an int, like BatchUpdate and DeleteAllPricesByType, rather than the
		/// Guid most Delete members return.
		/// </summary>
		int Undelete(UndeleteDataContract request);
		/// <summary>
		/// The Update members mostly take the full entity contract and return a Guid.
		/// UpdateEstablishment, UpdateEstablishmentAndThirdParty,
		/// UpdateHealthProfessionalThirdParty and UpdateHealthProfessionalWithThirdParty return a
		/// contract, and UpdateApplicationUserDisclaimer, UpdateInventory and UpdateIsFavorite
		/// return nothing.
		/// </summary>
		Guid UpdateApplicationUser(ApplicationUserDataContract request);
		void UpdateApplicationUserDisclaimer(ApplicationUserAcceptedDisclaimerDataContract request);
		Guid UpdateCompoundRecipe(CompoundRecipeDataContract request);
		Guid UpdateCompoundRecipeIngredient(CompoundRecipeIngredientDataContract request);
		Guid UpdateConfiguration(ConfigurationDataContract request);
		Guid UpdateDevice(DeviceDataContract request);
		EstablishmentDataContract UpdateEstablishment(EstablishmentDataContract request);
		EstablishmentDataContract UpdateEstablishmentAndThirdParty(EstablishmentDataContract request);
		Guid UpdateExternalProviderConfiguration(ExternalProviderConfigurationDataContract request);
		Guid UpdateHealthProfessionalLicense(HealthProfessionalLicenseDataContract request);
		HealthProfessionalThirdPartyDataContract UpdateHealthProfessionalThirdParty(HealthProfessionalThirdPartyDataContract request);
		HealthProfessionalDataContract UpdateHealthProfessionalWithThirdParty(HealthProfessionalDataContract request);
		/// <summary>
		/// This is the only Update member taking an array, so several inventory changes travel in
		/// one call. An empty array is valid at the type level.
		/// </summary>
		void UpdateInventory(UpdateInventoryDataContract[] request);
		void UpdateIsFavorite(UpdateInventoryIsFavoriteDataContract request);
		Guid UpdateLabTest(LabTestDataContract request);
		Guid UpdateLabTestDefinition(LabTestDefinitionDataContract request);
		Guid UpdatePack(PackDataContract request);
		Guid UpdatePackConfiguration(PackConfigurationDataContract request);
		Guid UpdatePackSize(PackSizeDataContract request);
		Guid UpdatePrice(PriceDataContract request);
		Guid UpdateProduct(ProductDataContract request);
		Guid UpdateProductCategory(ProductCategoryDataContract request);
		Guid UpdateProductConfiguration(ProductConfigurationDataContract request);
		Guid UpdateProductIdentifier(ProductIdentifierDataContract request);
		Guid UpdateReportTemplate(ReportTemplateDataContract request);
		Guid UpdateTenantModule(TenantModuleDataContract request);
		/// <summary>
		/// The create and update members for tenant third-party configurations take the entity
		/// contract, whereas the matching delete takes its own request contract.
		/// </summary>
		Guid UpdateTenantThirdPartyConfiguration(TenantThirdPartyConfigurationDataContract request);
	}
}
