/*
 * Shapes a compound recipe for XML export under the root CompoundRecipe. Text values such as Name,
 * Strength and Sig use StringExporterDataContract. Linked records such as the form list item, pack
 * unit and compounding type use their empty Attribute contracts. Scalar values such as
 * PreparationTime and TotalQuantity are strings written as given. The ingredients are nested
 * inside the recipe, so one document holds the recipe together with all its ingredient lines.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("CompoundRecipe")]
    public class CompoundRecipeExporterDataContract : BaseExporterDataContract
    {
        public StringExporterDataContract Name { get; set; }

        public string Active { get; set; }

        public StringExporterDataContract GenericName { get; set; }

        public StringExporterDataContract Strength { get; set; }

        public ListItemAttributeExporterDataContract FormListItem { get; set; }

        public CompoundingDetailAttributeExporterDataContract CompoundingDetail { get; set; }

        public CompoundingTypeAttributeExporterDataContract CompoundingType { get; set; }

        public string PreparationTime { get; set; }

        public string ReferenceNumber { get; set; }

        public string TotalQuantity { get; set; }

        public PackUnitAttributeExporterDataContract PackUnit { get; set; }

        public StringExporterDataContract PreparationProtocol { get; set; }

        public StringExporterDataContract RequiredEquipment { get; set; }

        public StringExporterDataContract FinalAppearance { get; set; }

        public StringExporterDataContract Packaging { get; set; }

        public StringExporterDataContract StabilityConservation { get; set; }

        public StringExporterDataContract Reference { get; set; }

        public string Deleted { get; set; }

        public string ResetToDefault { get; set; }

        public string ExpirationDuration { get; set; }

        public ListItemAttributeExporterDataContract CompoundingCategoryListItem { get; set; }

        public PricingPolicyExporterDataContract PricingPolicy { get; set; }

        public StringExporterDataContract Sig { get; set; }

        public string IsPreparedWithCapsuleFiller { get; set; }

        /// <summary>
        /// Written as a CompoundRecipeIngredients wrapper holding one CompoundRecipeIngredient
        /// element per entry, each in the jsonArray XML namespace. A null array writes no wrapper,
        /// and an empty array writes an empty wrapper.
        /// </summary>
        [XmlArrayItem("CompoundRecipeIngredient", Namespace = "jsonArray")]
        public CompoundRecipeIngredientExporterDataContract[] CompoundRecipeIngredients { get; set; }
    }

    public class CompoundRecipeAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
