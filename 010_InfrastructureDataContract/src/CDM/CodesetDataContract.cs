/*
 * Data contract for a codeset entry that links a value to a reference and a third party, with an
 * optional province, code system, localized description and priority. Validation attributes
 * enforce the required fields and length limits, with messages from CodesetDataContractRes. Clone
 * deep-copies ThirdParty and Description, then lets the base helper copy identity, audit and
 * hierarchy fields into the same instance. CodesetThirdPartyDataContract is a separate, minimal
 * pairing of a unique id and a name.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CodesetDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(CodesetDataContractRes), ErrorMessageResourceName = "ValueRequired")]
        [StringLength(250, ErrorMessageResourceType = typeof(CodesetDataContractRes), ErrorMessageResourceName = "ValueMaxLength")]
        [Display(ResourceType = typeof(CodesetDataContractRes), Name = "Value")]
        public string Value { get; set; }
        /// <summary>
        /// Required alone would pass Guid.Empty because a Guid is never null, so NonEmptyGuid is
        /// added here with the same error message.
        /// </summary>
        [DataMember]
        [StandardImportField(Aliases = new[] { "Reference" }, AttributeNameForValue = new[] { "UniqueId" })]
        [Required(ErrorMessageResourceType = typeof(CodesetDataContractRes), ErrorMessageResourceName = "ReferenceUniqueIdRequired")]
        [NonEmptyGuid(ErrorMessageResourceType = typeof(CodesetDataContractRes), ErrorMessageResourceName = "ReferenceUniqueIdRequired")]
        [Display(ResourceType = typeof(CodesetDataContractRes), Name = "ReferenceUniqueId")]
        public Guid ReferenceUniqueId { get; set; }
        /// <summary>
        /// ReferenceName has no DataMember attribute, so DataContractSerializer leaves it out of
        /// the serialized form; it shares the Reference alias with ReferenceUniqueId but reads the
        /// Name attribute instead of UniqueId.
        /// </summary>
        [StandardImportField(Aliases = new[] { "Reference" }, AttributeNameForValue = new[] { "Name" })]
        public string ReferenceName { get; set; }
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(CodesetDataContractRes), ErrorMessageResourceName = "ThirdPartyRequired")]
        [Display(ResourceType = typeof(CodesetDataContractRes), Name = "ThirdParty")]
        public ThirdPartyDataContract ThirdParty { get; set; }
        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" })]
        [Display(ResourceType = typeof(CodesetDataContractRes), Name = "Province")]
        [EnumValueExists]
        public EnumCanadaProvince? Province { get; set; }
        [DataMember]
        [StandardImportField]
        [StringLength(50, ErrorMessageResourceType = typeof(CodesetDataContractRes), ErrorMessageResourceName = "CodeSystemMaxLength")]
        [Display(ResourceType = typeof(CodesetDataContractRes), Name = "CodeSystem")]
        public string CodeSystem { get; set; }
        [DataMember]
        [StandardImportField]
        [LocalizedStringLength(250)]
        [Display(ResourceType = typeof(CodesetDataContractRes), Name = "Description")]
        public StringDataContract Description { get; set; }
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(CodesetDataContractRes), Name = "Priority")]
        public int? Priority { get; set; }

        public object Clone()
        {
            // The initializer sets this type's fields first and the base helper then fills the
            // inherited ones, so both layers end up in one instance; ThirdParty and Description
            // are cloned only when present, so the copy does not share them with the source.
            CodesetDataContract copy = new CodesetDataContract()
            {
                Value = Value,
                ReferenceUniqueId = ReferenceUniqueId,
                ReferenceName = ReferenceName,
                ThirdParty = ThirdParty != null ? (ThirdPartyDataContract)ThirdParty.Clone() : null,
                Province = Province,
                CodeSystem = CodeSystem,
                Description = Description != null ? (Common.StringDataContract)Description.Clone() : null,
                Priority = Priority,
            };

            // Adds Id, UniqueId, Deleted, the audit fields and a cloned hierarchy from
            // CdmDataContractBase to the copy.
            Clone(copy);

            return copy;
        }
    }

    /// <summary>
    /// Has no base class, so it carries no id, audit or deletion fields; only UniqueId and Name are
    /// serialized.
    /// </summary>
    [DataContract]
    public class CodesetThirdPartyDataContract
    {
        [DataMember]
        public Guid UniqueId { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
