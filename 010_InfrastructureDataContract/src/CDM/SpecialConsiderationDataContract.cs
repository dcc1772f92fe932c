/*
 * Defines a cloneable special-consideration entity. It has a required code of at most 8
 * characters, an optional localized description of up to 4000, a standard type and an optional
 * subtype, the ApplyToSubsequentServices flag, and an optional Guid. Attributes supply
 * resource-based display names, validation with resource-keyed messages, and standard-import
 * mapping. Clone copies the value members and gives Description its own copy.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class SpecialConsiderationDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// A plain string checked by the standard Required and StringLength attributes. Required
        /// rejects null, empty and whitespace-only codes, and StringLength rejects a 9-character
        /// code. Both errors show messages looked up by resource name.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(SpecialConsiderationDataContractRes), Name = "Code")]
        [DisplayFormat(DataFormatString = "{0:x}")]
        [Required(ErrorMessageResourceType = typeof(SpecialConsiderationDataContractRes), ErrorMessageResourceName = nameof(SpecialConsiderationDataContractRes.SpecialConsideration_Code_is_required))]
        [StringLength(8, ErrorMessageResourceType = typeof(SpecialConsiderationDataContractRes), ErrorMessageResourceName = nameof(SpecialConsiderationDataContractRes.SpecialConsideration_Code_MaximumLength))]
        public string Code { get; set; }

        /// <summary>
        /// Carries no required attribute, unlike Code; only its length is limited, to 4000.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(SpecialConsiderationDataContractRes), Name = "Description")]
        [DisplayFormat(DataFormatString = "{0:x}")]
        [Validator.LocalizedStringLength(4000)]
        public StringDataContract Description { get; set; }

        /// <summary>
        /// AttributeNameForValue points the import mapping at the attribute named Standard. SubType
        /// uses the same mapping.
        /// </summary>
        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" })]
        [Display(ResourceType = typeof(SpecialConsiderationDataContractRes), Name = "Type")]
        [Validator.EnumValueExists]
        public SpecialConsiderationType Type { get; set; }

        /// <summary>
        /// Nullable, so a missing subtype stays null instead of taking the enum's zero member.
        /// </summary>
        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" })]
        [Display(ResourceType = typeof(SpecialConsiderationDataContractRes), Name = "SubType")]
        [Validator.EnumValueExists]
        public SpecialConsiderationSubType? SubType { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(SpecialConsiderationDataContractRes), Name = "ApplyToSubsequentServices")]
        public bool ApplyToSubsequentServices { get; set; }

        /// <summary>
        /// The only member here that declares Aliases. Import matches it under the
        /// SpecialConsideration name and reads the value from the UniqueId attribute.
        /// </summary>
        [DataMember]
        [StandardImportField(Aliases = new[] { "SpecialConsideration" }, AttributeNameForValue = new[] { "UniqueId" })]
        public Guid? SpecialConsiderationUniqueId { get; set; }


        /// <summary>
        /// Builds the copy with an object initializer. Inherited Id, UniqueId and Deleted are set
        /// directly, and so are the value members and the Code string. Strings are immutable, so
        /// the shared Code reference cannot be changed through either object. Description gets its
        /// own Clone() result, cast directly to StringDataContract, or null when absent.
        /// </summary>
        public object Clone()
        {
            return new SpecialConsiderationDataContract()
            {
                Id = Id,
                UniqueId = UniqueId,
                Deleted = Deleted,
                SpecialConsiderationUniqueId = SpecialConsiderationUniqueId,
                Code = Code,
                ApplyToSubsequentServices = ApplyToSubsequentServices,
                Description = Description != null ? (StringDataContract)Description.Clone() : null,
                SubType = SubType,
                Type = Type,
            };
        }
    }
}
