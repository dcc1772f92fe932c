/*
 * Ties a product, held only as its unique id, to a full ingredient contract, with a localized
 * strength, an active flag and a sequence number.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ProductIngredientDataContract : CdmDataContractBase
    {
        /// <summary>
        /// ProductUniqueId carries RecordMeaningful but no Required or StandardImportField.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductIngredientDataContractRes), Name = "ProductUniqueId")]
        [RecordMeaningful]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductIngredientDataContractRes), Name = "IngredientName")]
        public IngredientDataContract Ingredient { get; set; }

        /// <summary>
        /// Strength is the only member with IsRequired = true, so the serializer rejects payloads
        /// that omit it; LocalizedStringLength(50) is placed on this StringDataContract value.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductIngredientDataContractRes), Name = "Strength")]
        [LocalizedStringLength(50)]
        public StringDataContract Strength { get; set; }

        [DataMember]
        [StandardImportField(Aliases = new[] { "ActiveIngredient" })]
        [Display(ResourceType = typeof(ProductIngredientDataContractRes), Name = "Active")]
        public bool ActiveIngredient { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductIngredientDataContractRes), Name = "Sequence")]
        public short Sequence { get; set; }
    }
}
