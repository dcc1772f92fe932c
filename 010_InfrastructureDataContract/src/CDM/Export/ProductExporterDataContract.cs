/*
 * Exports a whole product: bilingual name, generic name, strength and appearance; references to
 * its manufacturer, form and route; and nested personalized, configuration and identifier records.
 * Packs, categories, third-party coverages, classifications, sigs, warning codes and ingredients
 * are arrays whose item elements use the jsonArray namespace, so one Product element carries the
 * full product tree.
 */
using System.Xml.Serialization;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("Product")]
    public class ProductExporterDataContract : BaseExporterDataContract
    {
        public string Deleted { get; set; }
        public string Active { get; set; }
        /// <summary>
        /// Each bilingual string is written as a child element holding French and English
        /// subelements.
        /// </summary>
        public StringExporterDataContract Name { get; set; }
        public ManufacturerAttributeExporterDataContract Manufacturer { get; set; }
        public StringExporterDataContract GenericName { get; set; }
        public string GenericCode { get; set; }
        public StringExporterDataContract Strength { get; set; }
        public StringExporterDataContract Appearance { get; set; }
        public FormAttributeExporterDataContract Form { get; set; }
        public AdministrationRouteAttributeExporterDataContract AdministrationRoute { get; set; }
        public string Expiry { get; set; }
        public string ExpiryUnit { get; set; }
        public string Schedule { get; set; }
        public string LegalStatus { get; set; }
        public ProductPersonalizedExporterDataContract ProductPersonalized { get; set; }
        public ProductConfigurationExporterDataContract ProductConfiguration { get; set; }
        public ProductIdentifierExporterDataContract ProductIdentifier { get; set; }
        /// <summary>
        /// Packs nest full pack contracts, and each of them points back to this product only
        /// through the reference form.
        /// </summary>
        [XmlArrayItem("Pack", Namespace = "jsonArray")]
        public PackExporterDataContract[] Packs { get; set; }
        [XmlArrayItem("ProductCategory", Namespace = "jsonArray")]
        public ProductCategoryExporterDataContract[] ProductCategories { get; set; }
        [XmlArrayItem("ProductThirdPartyCoverage", Namespace = "jsonArray")]
        public ProductThirdPartyCoverageExporterDataContract[] ProductThirdPartyCoverages { get; set; }
        [XmlArrayItem("ProductClassification", Namespace = "jsonArray")]
        public ProductClassificationExporterDataContract[] ProductClassifications { get; set; }
        [XmlArrayItem("ProductSig", Namespace = "jsonArray")]
        public ProductSigExporterDataContract[] ProductSigs { get; set; }
        [XmlArrayItem("ProductWarningCode", Namespace = "jsonArray")]
        public ProductWarningCodeExporterDataContract[] ProductWarningCodes { get; set; }
        [XmlArrayItem("ProductIngredient", Namespace = "jsonArray")]
        public ProductIngredientExporterDataContract[] ProductIngredients { get; set; }
        public string ResetToDefault { get; set; }
    }

    /// <summary>
    /// Reference form of a product with only its base members, so nested children can name the
    /// product without repeating the product tree inside itself.
    /// </summary>
    public class ProductAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
