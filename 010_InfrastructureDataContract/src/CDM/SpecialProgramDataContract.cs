/*
 * Defines a cloneable special-program entity. It has a required code of up to 50 characters, a
 * required localized description of up to 1000, a nested program type, a third party and an
 * optional standard program enum. Clone copies the plain values and copies each nested contract
 * through its own Clone method.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class SpecialProgramDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Standard Required and StringLength checks with resource-keyed messages. nameof ties each
        /// key to its generated resource property, so renaming a resource breaks the build rather
        /// than the message lookup.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(SpecialProgramDataContractRes), ErrorMessageResourceName = nameof(SpecialProgramDataContractRes.Code_is_required))]
        [StringLength(50, ErrorMessageResourceType = typeof(SpecialProgramDataContractRes), ErrorMessageResourceName = nameof(SpecialProgramDataContractRes.Code_MaximumLength))]
        [Display(ResourceType = typeof(SpecialProgramDataContractRes), Name = nameof(SpecialProgramDataContractRes.Code))]
        public string Code { get; set; }

        /// <summary>
        /// LocalizedStringRequired and a 1000-character cap apply to the localized Description.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [LocalizedStringRequired]
        [LocalizedStringLength(1000)]
        [Display(ResourceType = typeof(SpecialProgramDataContractRes), Name = nameof(SpecialProgramDataContractRes.Description))]
        public StringDataContract Description { get; set; }

        /// <summary>
        /// Has only a display name: no validation attribute and no StandardImportField, so the
        /// nested type is not import-mapped here.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(SpecialProgramDataContractRes), Name = nameof(SpecialProgramDataContractRes.SpecialProgramType))]
        public SpecialProgramTypeDataContract SpecialProgramType { get; set; }

        /// <summary>
        /// Only DataMember is applied: it serializes, but it has no display name, validation or
        /// import mapping.
        /// </summary>
        [DataMember]
        public ThirdPartyDataContract ThirdParty { get; set; }

        /// <summary>
        /// Fully qualified as DataContract.Enum.StandardSpecialProgram; this file has no using
        /// directive for the Enum namespace, and the property name matches the type name.
        /// </summary>
        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" })]
        [Display(ResourceType = typeof(SpecialProgramDataContractRes), Name = nameof(SpecialProgramDataContractRes.StandardSpecialProgram))]
        [EnumValueExists]
        public DataContract.Enum.StandardSpecialProgram? StandardSpecialProgram { get; set; }

        /// <summary>
        /// Id, UniqueId, Code and the enum are copied directly. Description, SpecialProgramType and
        /// ThirdParty are each replaced by their own Clone() result when non-null. The direct casts
        /// throw InvalidCastException if a Clone returns some other type.
        /// </summary>
        public object Clone()
        {
            return new SpecialProgramDataContract()
            {
                Id = Id,
                UniqueId = UniqueId,
                Code = Code,
                Description = Description != null ? (StringDataContract)Description.Clone() : null,
                SpecialProgramType = SpecialProgramType != null ? (SpecialProgramTypeDataContract)SpecialProgramType.Clone() : null,
                ThirdParty = ThirdParty != null ? (ThirdPartyDataContract)ThirdParty.Clone() : null,
                StandardSpecialProgram = StandardSpecialProgram
            };
        }
    }
}
