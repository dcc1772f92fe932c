using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ProductIngredient
    /// </summary>
    [XmlRoot("ProductIngredient")]
    public class ProductIngredientExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Ingredient
        /// </summary>
        public IngredientAttributeExporterDataContract Ingredient { get; set; }

        /// <summary>
        /// Gets or sets to Product
        /// </summary>
        public ProductAttributeExporterDataContract Product { get; set; }

        /// <summary>
        /// Gets or sets to Strength
        /// </summary>
        public StringExporterDataContract Strength { get; set; }

        /// <summary>
        /// Gets or sets to Sequence
        /// </summary>
        public string Sequence { get; set; }

        /// <summary>
        /// Gets or sets to ActiveIngredient
        /// </summary>
        public string ActiveIngredient { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets the reset to default.
        /// </summary>
        /// <value>The reset to default.</value>
        public string ResetToDefault { get; set; }

        /// <summary>
        /// XmlSerializer requires a public parameterless constructor to create instances on
        /// deserialization. Removing it, or adding another constructor without keeping it, makes
        /// the type unserializable.
        /// </summary>
        public ProductIngredientExporterDataContract()
        {

        }
    }
}
