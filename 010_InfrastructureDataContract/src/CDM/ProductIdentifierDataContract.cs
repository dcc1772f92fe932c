/*
 * Holds one identifier of a product, together with its previous value and its identifier type.
 * These fields are validated by attributes, and Clone copies them one by one after the inherited
 * base state.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class ProductIdentifierDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [Display(ResourceType = typeof(ProductIdentifierDataContractRes), Name = "ProductUniqueId")]
        [RecordMeaningful]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Value must be exactly eight digits. For example, "01234567" passes, while "1234567" or
        /// "0123456A" fails. RegularExpression accepts null or empty input, so only IsRequired on
        /// the DataMember asks for the value to be present.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductIdentifierDataContractRes), Name = "Value")]
        [RegularExpression("^\\d{8}$", ErrorMessageResourceType = typeof(ProductIdentifierDataContractRes), ErrorMessageResourceName = "ValueNotRespectTheIdentifierTypeValidation")]
        public string Value { get; set; }

        /// <summary>
        /// Uses the same eight-digit rule but is not marked required, so it may be left null.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductIdentifierDataContractRes), Name = "PreviousValue")]
        [RegularExpression("^\\d{8}$", ErrorMessageResourceType = typeof(ProductIdentifierDataContractRes), ErrorMessageResourceName = "PreviousValueNotRespectTheIdentifierTypeValidation")]
        public string PreviousValue { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductIdentifierDataContractRes), Name = "Type")]
        [EnumValueExists]
        public StandardIdentifierType Type { get; set; }

        /// <summary>
        /// The inherited Clone(clone) call runs first, then the four fields declared here are
        /// copied. All of them are value types or strings, so the clone shares no mutable state
        /// declared in this class.
        /// </summary>
        public object Clone()
        {
            var clone = new ProductIdentifierDataContract();
            Clone(clone);

            clone.ProductUniqueId = ProductUniqueId;
            clone.Value = Value;
            clone.PreviousValue = PreviousValue;
            clone.Type = Type;

            return clone;
        }
    }
}
