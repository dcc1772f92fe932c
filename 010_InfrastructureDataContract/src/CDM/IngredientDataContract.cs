using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Ingredient with a localized name of at most 100 characters and an enum type. AllergenType
    /// has no import or validation attributes.
    /// </summary>
    [DataContract]
    public class IngredientDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        [StandardImportField]
        [LocalizedStringRequired, LocalizedStringLength(100), Display(ResourceType = typeof(IngredientDataContractRes), Name="Name"), DisplayFormat(DataFormatString = "{0:x}")]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the allergen.
        /// </summary>
        /// <value>
        /// The type of the allergen.
        /// </value>
        [DataMember]
        public AllergenTypeDataContract AllergenType { get; set; }

        /// <summary>
        /// Gets or sets the type of the ingredient.
        /// </summary>
        /// <value>
        /// The type of the ingredient.
        /// </value>
        [DataMember]
        [StandardImportField]
        [EnumValueExists, Display(ResourceType = typeof(IngredientDataContractRes), Name = "IngredientType")]
        public EnumIngredientType IngredientType { get; set; }
    }
}
