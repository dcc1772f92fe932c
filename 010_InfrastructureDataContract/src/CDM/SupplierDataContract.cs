/*
 * Defines a supplier entity: a required localized name, an optional standard supplier number, two
 * code strings and a NoMarkup flag. DisplayName builds a label from these. It has no DataMember
 * attribute, so it is computed on each read and never serialized.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources;
using Infrastructure.DataContract.Validator;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using CDMResources = Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class SupplierDataContract : CdmDataContractBase
    {
        /// <summary>
        /// IsRequired makes the element mandatory during deserialization. LocalizedStringRequired
        /// adds a separate validation-time check, and the name is capped at 50.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [LocalizedStringRequired]
        [Display(ResourceType = typeof(CDMResources.SupplierDataContractRes), Name = nameof(CDMResources.SupplierDataContractRes.Name))]
        [LocalizedStringLength(50)]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Typed as short? rather than an enum type, yet it carries EnumValueExists; it stays null
        /// when no standard supplier applies.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(CDMResources.SupplierDataContractRes), Name = nameof(CDMResources.SupplierDataContractRes.Supplier))]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" })]
        [EnumValueExists]
        public short? StandardSupplier { get; set; }

        /// <summary>
        /// Code and SupplierCode both import from the Standard attribute, but only SupplierCode
        /// appears in DisplayName.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(CDMResources.SupplierDataContractRes), Name = nameof(CDMResources.SupplierDataContractRes.Code))]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" })]
        public string Code { get; set; }

        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" })]
        public string SupplierCode { get; set; }

        [DataMember]
        [StandardImportField]
        public bool NoMarkup { get; set; }
        
        /// <summary>
        /// Example: Name.Current "North", SupplierCode "N1" and NoMarkup true give "North (N1) - "
        /// followed by the NoMarkup resource text.
        /// </summary>
        public string DisplayName
        {
            get 
            {
                // A missing Name gives an empty label, even when SupplierCode or NoMarkup is set.
                if (Name == null)
                    return string.Empty;

                string displayName = Name.Current;
                // A null or empty SupplierCode is skipped, so the label never shows empty
                // parentheses.
                if (!string.IsNullOrEmpty(SupplierCode))
                    displayName += string.Format(" ({0})", SupplierCode);
                if (NoMarkup)
                    displayName += string.Format(" - {0}", CDMResources.SupplierDataContractRes.NoMarkup);
                return displayName;
            }
        }
    }
}
