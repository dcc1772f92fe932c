/*
 * Shapes one compound recipe ingredient for XML export. It refers to its recipe and to a pack
 * through attribute contracts, and keeps the quantity and flags as strings.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("CompoundRecipeIngredient")]
    public class CompoundRecipeIngredientExporterDataContract : BaseExporterDataContract
    {
        public string Active { get; set; }

        public CompoundRecipeAttributeExporterDataContract CompoundRecipe { get; set; }

        public PackAttributeExporterDataContract Pack { get; set; }

        public string Quantity { get; set; }

        public string Deleted { get; set; }

        public string ResetToDefault { get; set; }

        public string IsDevice { get; set; }
    }
}
