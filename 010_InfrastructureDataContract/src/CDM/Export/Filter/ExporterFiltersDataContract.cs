/*
 * Root of an XML export request. XmlSerializer reads an Export document into one array per record
 * kind, and each repeated child element with a known name, such as Product or Pack, becomes one
 * entry of the matching array, with no wrapper element around the entries. Every entry inherits
 * the shared base fields (comment, unique id, date range, layout, personalized flag) and may add
 * keys naming a related record. For example, an Export holding two Product elements and one Pack
 * element yields ProductFilters with two entries and PackFilters with one, and leaves every other
 * array unset.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
	/// <summary>
	/// The root element is named Export, not after the class, so both incoming documents and
	/// serialized output use that name.
	/// </summary>
	[XmlRoot("Export")]
	public class ExporterFiltersDataContract
	{
		/// <summary>
		/// Product entries add a free-text Criteria attribute to the base fields, and entries keep
		/// the order their elements had in the XML.
		/// </summary>
		[XmlElement("Product", Type = typeof(ProductExporterFilterDataContract))]
		public ProductExporterFilterDataContract[] ProductFilters { get; set; }

		/// <summary>
		/// Each Type argument names the array's own element type, so only that exact type maps to
		/// the element name; a derived instance placed in the array is not covered by these
		/// mappings.
		/// </summary>
		[XmlElement("ProductPersonalized", Type = typeof(ProductPersonalizedExporterFilterDataContract))]
		public ProductPersonalizedExporterFilterDataContract[] ProductPersonalizedFilters { get; set; }

		[XmlElement("ProductConfiguration", Type = typeof(ProductConfigurationExporterFilterDataContract))]
		public ProductConfigurationExporterFilterDataContract[] ProductConfigurationFilters { get; set; }

		/// <summary>
		/// Price entries can select by pack id, product id, UPC, identifier and price type, all
		/// optional; ExcludeUniqueId is a separate boolean that reads false when its attribute is
		/// absent.
		/// </summary>
		[XmlElement("Price", Type = typeof(PriceExporterFilterDataContract))]
		public PriceExporterFilterDataContract[] PriceFilters { get; set; }

		/// <summary>
		/// PriceByQuantity uses the same selectors as Price but keeps Quantity as text and adds
		/// IncludeAllPackSizePrices; both booleans read false when their attributes are missing.
		/// </summary>
		[XmlElement("PriceByQuantity", Type = typeof(PriceByQuantityExporterFilterDataContract))]
		public PriceByQuantityExporterFilterDataContract[] PriceByQuantityFilters { get; set; }

		/// <summary>
		/// PricingGrid entries add only an All flag to the base fields.
		/// </summary>
		[XmlElement("PricingGrid", Type = typeof(PricingGridExporterFilterDataContract))]
		public PricingGridExporterFilterDataContract[] PricingGridFilters { get; set; }

		[XmlElement("PricingPolicy", Type = typeof(PricingPolicyExporterFilterDataContract))]
		public PricingPolicyExporterFilterDataContract[] PricingPolicyFilters { get; set; }

		/// <summary>
		/// Pack entries can be narrowed by UPC text or by a product unique id.
		/// </summary>
		[XmlElement("Pack", Type = typeof(PackExporterFilterDataContract))]
		public PackExporterFilterDataContract[] PackFilters { get; set; }

		/// <summary>
		/// PriceQuote marks PriceCode, Quantity and Duration as Required, a data-annotations check
		/// that XmlSerializer itself does not run, so a missing Quantity attribute still
		/// deserializes as 0.
		/// </summary>
		[XmlElement("PriceQuote", Type = typeof(PriceQuoteExporterFilterDataContract))]
		public PriceQuoteExporterFilterDataContract[] PriceQuoteFilters { get; set; }

		[XmlElement("ProductSig", Type = typeof(ProductSigExporterFilterDataContract))]
		public ProductSigExporterFilterDataContract[] ProductSigFilters { get; set; }

		[XmlElement("ProductWarningCode", Type = typeof(ProductWarningCodeExporterFilterDataContract))]
		public ProductWarningCodeExporterFilterDataContract[] ProductWarningCodeFilters { get; set; }

		[XmlElement("ProductIngredient", Type = typeof(ProductIngredientExporterFilterDataContract))]
		public ProductIngredientExporterFilterDataContract[] ProductIngredientFilters { get; set; }

		/// <summary>
		/// ProductThirdPartyCoverage entries are keyed by product id, while the three
		/// coverage-related elements that follow are keyed by ProductThirdPartyCoverageUniqueId
		/// instead.
		/// </summary>
		[XmlElement("ProductThirdPartyCoverage", Type = typeof(ProductThirdPartyCoverageExporterFilterDataContract))]
		public ProductThirdPartyCoverageExporterFilterDataContract[] ProductThirdPartyCoverageFilters { get; set; }

		[XmlElement("ProductThirdPartyProgram", Type = typeof(ProductThirdPartyProgramExporterFilterDataContract))]
		public ProductThirdPartyProgramExporterFilterDataContract[] ProductThirdPartyProgramFilters { get; set; }

		/// <summary>
		/// PackThirdPartyCoverage, like ProductThirdPartyProgram, filters on a coverage unique id
		/// rather than a pack id.
		/// </summary>
		[XmlElement("PackThirdPartyCoverage", Type = typeof(PackThirdPartyCoverageExporterFilterDataContract))]
		public PackThirdPartyCoverageExporterFilterDataContract[] PackThirdPartyCoverageFilters { get; set; }

		[XmlElement("ProductThirdPartySpecialConsideration", Type = typeof(ProductThirdPartySpecialConsiderationExporterFilterDataContract))]
		public ProductThirdPartySpecialConsiderationExporterFilterDataContract[] ProductThirdPartySpecialConsiderationFilters { get; set; }

		/// <summary>
		/// SpecialConsideration entries carry only the base fields.
		/// </summary>
		[XmlElement("SpecialConsideration", Type = typeof(SpecialConsiderationExporterFilterDataContract))]
		public SpecialConsiderationExporterFilterDataContract[] SpecialConsiderationFilters { get; set; }

		/// <summary>
		/// ThirdPartySpecialConsideration adds a ThirdPartyUniqueId, so its entries can be limited
		/// to one third party, unlike plain SpecialConsideration.
		/// </summary>
		[XmlElement("ThirdPartySpecialConsideration", Type = typeof(ThirdPartySpecialConsiderationExporterFilterDataContract))]
		public ThirdPartySpecialConsiderationExporterFilterDataContract[] ThirdPartySpecialConsiderationFilters { get; set; }

		/// <summary>
		/// Establishment entries carry only the base fields.
		/// </summary>
		[XmlElement("Establishment", Type = typeof(EstablishmentExporterFilterDataContract))]
		public EstablishmentExporterFilterDataContract[] EstablishmentFilters { get; set; }

		/// <summary>
		/// Codeset entries add a ReferenceUniqueId attribute to the base fields.
		/// </summary>
		[XmlElement("Codeset", Type = typeof(CodesetExporterFilterDataContract))]
		public CodesetExporterFilterDataContract[] CodesetFilters { get; set; }

		/// <summary>
		/// PackSize entries add a pack unique id; an absent attribute leaves Guid.Empty.
		/// </summary>
		[XmlElement("PackSize", Type = typeof(PackSizeExporterFilterDataContract))]
		public PackSizeExporterFilterDataContract[] PackSizeFilters { get; set; }

		/// <summary>
		/// PackUnit entries add nothing to the base fields, unlike PackSize, which names a pack.
		/// </summary>
		[XmlElement("PackUnit", Type = typeof(PackUnitExporterFilterDataContract))]
		public PackUnitExporterFilterDataContract[] PackUnitFilters { get; set; }

		/// <summary>
		/// ProductCategory, ProductIdentifier and ProductClassification entries each add only a
		/// ProductUniqueId to the base fields.
		/// </summary>
		[XmlElement("ProductCategory", Type = typeof(ProductCategoryExporterFilterDataContract))]
		public ProductCategoryExporterFilterDataContract[] ProductCategoryFilters { get; set; }

		[XmlElement("ProductIdentifier", Type = typeof(ProductIdentifierExporterFilterDataContract))]
		public ProductIdentifierExporterFilterDataContract[] ProductIdentifierFilters { get; set; }

		/// <summary>
		/// ThirdPartySupplier entries add a ThirdPartyUniqueId to the base fields.
		/// </summary>
		[XmlElement("ThirdPartySupplier", Type = typeof(ThirdPartySupplierExporterFilterDataContract))]
		public ThirdPartySupplierExporterFilterDataContract[] ThirdPartySupplierFilters { get; set; }

		/// <summary>
		/// Supplier entries carry only the base fields, whereas ThirdPartySupplier above adds a
		/// third-party id.
		/// </summary>
		[XmlElement("Supplier", Type = typeof(SupplierExporterFilterDataContract))]
		public SupplierExporterFilterDataContract[] SupplierFilters { get; set; }

		/// <summary>
		/// SpecialProgram entries filter on a third-party unique id.
		/// </summary>
		[XmlElement("SpecialProgram", Type = typeof(SpecialProgramExporterFilterDataContract))]
		public SpecialProgramExporterFilterDataContract[] SpecialProgramFilters { get; set; }

		/// <summary>
		/// CardBeneficiary is declared before Card; declaration order sets the order XmlSerializer
		/// writes these elements and implies no dependency between them.
		/// </summary>
		[XmlElement("CardBeneficiary", Type = typeof(CardBeneficiaryExporterFilterDataContract))]
		public CardBeneficiaryExporterFilterDataContract[] CardBeneficiaryFilters { get; set; }

		/// <summary>
		/// Card entries filter on ThirdPartyUniqueId; when the attribute is absent it reads as
		/// Guid.Empty, which callers have to tell apart from a real id.
		/// </summary>
		[XmlElement("Card", Type = typeof(CardExporterFilterDataContract))]
		public CardExporterFilterDataContract[] CardFilters { get; set; }
		 
		[XmlElement("ProductClassification", Type = typeof (ProductClassificationExporterFilterDataContract))]
		public ProductClassificationExporterFilterDataContract[] ProductClassificationFilters { get; set; }

		[XmlElement("Inventory", Type = typeof(InventoryExporterFilterDataContract))]
		public InventoryExporterFilterDataContract[] InventoryFilters { get; set; }

		[XmlElement("HealthProfessional", Type = typeof(HealthProfessionalExporterFilterDataContract))]
		public HealthProfessionalExporterFilterDataContract[] HealthProfessionalFilters { get; set; }

		[XmlElement("HealthProfessionalLicense", Type = typeof(HealthProfessionalLicenseExporterFilterDataContract))]
		public HealthProfessionalLicenseExporterFilterDataContract[] HealthProfessionalLicenseFilters { get; set; }

		[XmlElement("HealthProfessionalRestriction", Type = typeof(HealthProfessionalRestrictionExporterFilterDataContract))]
		public HealthProfessionalRestrictionExporterFilterDataContract[] HealthProfessionalRestrictionFilters { get; set; }

		[XmlElement("HealthProfessionalSpecialty", Type = typeof(HealthProfessionalSpecialtyExporterFilterDataContract))]
		public HealthProfessionalSpecialtyExporterFilterDataContract[] HealthProfessionalSpecialtyFilters { get; set; }

		[XmlElement("HealthProfessionalEstablishment", Type = typeof(HealthProfessionalEstablishmentExporterFilterDataContract))]
		public HealthProfessionalEstablishmentExporterFilterDataContract[] HealthProfessionalEstablishmentFilters { get; set; }

		[XmlElement("HealthProfessionalConfiguration", Type = typeof(HealthProfessionalConfigurationExporterFilterDataContract))]
		public HealthProfessionalConfigurationExporterFilterDataContract[] HealthProfessionalConfigurationFilters { get; set; }

		[XmlElement("HealthProfessionalPersonalized", Type = typeof(HealthProfessionalPersonalizedExporterFilterDataContract))]
		public HealthProfessionalPersonalizedExporterFilterDataContract[] HealthProfessionalPersonalizedFilters { get; set; }

		[XmlElement("Form", Type = typeof(FormExporterFilterDataContract))]
		public FormExporterFilterDataContract[] FormFilters { get; set; }

		[XmlElement("Manufacturer", Type = typeof(ManufacturerExporterFilterDataContract))]
		public ManufacturerExporterFilterDataContract[] ManufacturerFilters { get; set; }

		[XmlElement("WarningCode", Type = typeof(WarningCodeExporterFilterDataContract))]
		public WarningCodeExporterFilterDataContract[] WarningCodeFilters { get; set; }

		[XmlElement("Sig", Type = typeof(SigExporterFilterDataContract))]
		public SigExporterFilterDataContract[] SigFilters { get; set; }

		[XmlElement("AdministrationRoute", Type = typeof(AdministrationRouteExporterFilterDataContract))]
		public AdministrationRouteExporterFilterDataContract[] AdministrationRouteFilters { get; set; }

		[XmlElement("Classification", Type = typeof(ClassificationExporterFilterDataContract))]
		public ClassificationExporterFilterDataContract[] ClassificationFilters { get; set; }

		[XmlElement("Ingredient", Type = typeof(IngredientExporterFilterDataContract))]
		public IngredientExporterFilterDataContract[] IngredientFilters { get; set; }

		[XmlElement("AllergenType", Type = typeof(AllergenTypeExporterFilterDataContract))]
		public AllergenTypeExporterFilterDataContract[] AllergenTypeFilters { get; set; }

		[XmlElement("AllergenTypeDetail", Type = typeof(AllergenTypeDetailExporterFilterDataContract))]
		public AllergenTypeDetailExporterFilterDataContract[] AllergenTypeDetailFilters { get; set; }

		[XmlElement("PackConfiguration", Type = typeof(PackConfigurationExporterFilterDataContract))]
		public PackConfigurationExporterFilterDataContract[] PackConfigurationFilters { get; set; }

		[XmlElement("PackConfigurationDetail", Type = typeof(PackConfigurationDetailExporterFilterDataContract))]
		public PackConfigurationDetailExporterFilterDataContract[] PackConfigurationDetailFilters { get; set; }

		[XmlElement("Tenant", Type = typeof(TenantExporterFilterDataContract))]
		public TenantExporterFilterDataContract[] TenantFilters { get; set; }

		[XmlElement("PrintingTemplate", Type = typeof(PrintingTemplateExporterFilterDataContract))]
		public PrintingTemplateExporterFilterDataContract[] PrintingTemplateFilters { get; set; }

		[XmlElement("Configuration", Type = typeof(ConfigurationExporterFilterDataContract))]
		public ConfigurationExporterFilterDataContract[] ConfigurationFilters { get; set; }

		[XmlElement("TenantThirdPartyConfiguration", Type = typeof(TenantThirdPartyConfigurationExporterFilterDataContract))]
		public TenantThirdPartyConfigurationExporterFilterDataContract[] TenantThirdPartyConfigurationFilters { get; set; }

		[XmlElement("Mapping", Type = typeof (MappingExporterFilterDataContract))]
		public MappingExporterFilterDataContract[] MappingFilters { get; set; }

		[XmlElement("MappingTarget", Type = typeof (MappingTargetExporterFilterDataContract))]
		public MappingTargetExporterFilterDataContract[] MappingTargetFilters { get; set; }
		
		[XmlElement("WorkStation", Type = typeof(WorkStationExporterFilterDataContract))]
		public WorkStationExporterFilterDataContract[] WorkStationFilters { get; set; }

		[XmlElement("CompoundRecipe", Type = typeof(CompoundRecipeExporterFilterDataContract))]
		public CompoundRecipeExporterFilterDataContract[] CompoundRecipeFilters { get; set; }

		[XmlElement("CompoundRecipeIngredient", Type = typeof(CompoundRecipeIngredientExporterFilterDataContract))]
		public CompoundRecipeIngredientExporterFilterDataContract[] CompoundRecipeIngredientFilters { get; set; }

		[XmlElement("Role", Type = typeof(RoleExporterFilterDataContract))]
		public RoleExporterFilterDataContract[] RoleFilters { get; set; }

		[XmlElement("RoleAccess", Type = typeof(RoleAccessExporterFilterDataContract))]
		public RoleAccessExporterFilterDataContract[] RoleAccessFilters { get; set; }

		[XmlElement("Domain", Type = typeof(DomainExporterFilterDataContract))]
		public DomainExporterFilterDataContract[] DomainFilters { get; set; }

		[XmlElement("ProductsGroup", Type = typeof(ProductsGroupExporterFilterDataContract))]
		public ProductsGroupExporterFilterDataContract[] ProductsGroupFilters { get; set; }

		[XmlElement("ProductsGroupPack", Type = typeof(ProductsGroupPackExporterFilterDataContract))]
		public ProductsGroupPackExporterFilterDataContract[] ProductsGroupPackFilters { get; set; }

		[XmlElement("ThirdParty", Type = typeof(ThirdPartyExporterFilterDataContract))]
		public ThirdPartyExporterFilterDataContract[] ThirdPartyFilters { get; set; }

		[XmlElement("AdjudicatorConfiguration", Type = typeof(AdjudicatorConfigurationExporterFilterDataContract))]
		public AdjudicatorConfigurationExporterFilterDataContract[] AdjudicatorConfigurationFilters { get; set; }

		[XmlElement("CommunicationResponseCode", Type = typeof(CommunicationResponseCodeExporterFilterDataContract))]
		public CommunicationResponseCodeExporterFilterDataContract[] CommunicationResponseCodeFilters { get; set; }

		[XmlElement("ConsentForm", Type = typeof(ConsentFormExporterFilterDataContract))]
		public ConsentFormExporterFilterDataContract[] ConsentFormFilters { get; set; }

		[XmlElement("Chain", Type = typeof(ChainExporterFilterDataContract))]
		public ChainExporterFilterDataContract[] ChainFilters { get; set; }

		[XmlElement("Device", Type = typeof(DeviceExporterFilterDataContract))]
		public DeviceExporterFilterDataContract[] DeviceFilters { get; set; }

		/// <summary>
		/// A new record kind needs its own property with its own element name; reusing an element
		/// name across two properties makes XmlSerializer throw when it builds the type mapping.
		/// </summary>
		[XmlElement("DeviceConfiguration", Type = typeof(DeviceConfigurationExporterFilterDataContract))]
		public DeviceConfigurationExporterFilterDataContract[] DeviceConfigurationFilters { get; set; }
	}
}
