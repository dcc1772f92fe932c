using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Ingredient
    /// </summary>
    [XmlRoot("Ingredient")]
    public class IngredientExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        public StringExporterDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets to AllergenType
        /// </summary>
        public AllergenTypeAttributeExporterDataContract AllergenType { get; set; }

        /// <summary>
        /// Gets or sets to IngredientType
        /// </summary>
        public string IngredientType { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }
    }
}
