/*
 * Describes one ingredient line of a compound recipe: the recipe and the pack it uses by Guid, a
 * quantity, active and device flags, and two serialized lookup results. The StandardImportField
 * attributes on the two Guid keys list the aliases CompoundRecipe and Pack, each with UniqueId as
 * the attribute named for the value.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CompoundRecipeIngredientDataContract : CdmDataContractBase
    {
        /// <summary>
        /// RecordMeaningful appears on this key and on Quantity, and no other member is marked with
        /// it.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(CompoundRecipeIngredientDataContractRes), Name = "CompoundRecipeUniqueId")]
        [NonEmptyGuid(ErrorMessageResourceType = typeof(CompoundRecipeIngredientDataContractRes), ErrorMessageResourceName = "CompoundRecipeUniqueIdRequired")]
        [RecordMeaningful]
        [StandardImportField(Aliases = new[] { "CompoundRecipe" }, AttributeNameForValue = new[] { "UniqueId" })]
        public Guid CompoundRecipeUniqueId { get; set; }

        [DataMember]
        [StandardImportField(Aliases = new[] { "Pack" }, AttributeNameForValue = new[] { "UniqueId" })]
        [Display(ResourceType = typeof(CompoundRecipeIngredientDataContractRes), Name = "PackUniqueId")]
        [NonEmptyGuid(ErrorMessageResourceType = typeof(CompoundRecipeIngredientDataContractRes), ErrorMessageResourceName = "PackUniqueIdRequired")]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeIngredientDataContractRes), Name = "Active")]
        public bool Active { get; set; }

        /// <summary>
        /// Quantity has the same pattern and limits as a recipe's TotalQuantity but is
        /// non-nullable, so an unset value of 0 matches the pattern and then fails Range with
        /// QuantityOutOfRange.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeIngredientDataContractRes), Name = "Quantity")]
        [RecordMeaningful]
        [RegularExpression(@"^\d{1,12}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(CompoundRecipeIngredientDataContractRes), ErrorMessageResourceName = "QuantityNotValid")]
        [Range(0.0001, 999999, ErrorMessageResourceType = typeof(CompoundRecipeIngredientDataContractRes), ErrorMessageResourceName = "QuantityOutOfRange")]
        public decimal Quantity { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CompoundRecipeIngredientDataContractRes), Name = "IsDevice")]
        public bool IsDevice { get; set; }

        /// <summary>
        /// Product and Pack carry only DataMember, so they travel with the ingredient but are
        /// neither validated nor imported through this contract.
        /// </summary>
        [DataMember]
        public ProductSearchResultDataContract Product { get; set; }

        [DataMember]
        public PackSearchResultDataContract Pack { get; set; }
    }
}
