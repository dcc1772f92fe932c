using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// PackUnitDataContract Class
    /// </summary>
    [DataContract]
    public class PackUnitDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        [StandardImportField]
        [LocalizedStringRequired]
        [Display(ResourceType = typeof(PackUnitDataContractRes), Name = "PackUnitName")]
        [DisplayFormat(DataFormatString = "{0:x}")]
        [LocalizedStringLength(50)]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets the PackUnit type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PackUnitDataContractRes), Name = "PackUnitType")]
        [EnumValueExists]
        public PackUnitType Type { get; set; }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>
        /// A Deep copy of the PackUnitDataContract.
        /// </returns>
        public object Clone()
        {
            // The copy starts empty, so every field the base class holds comes only from the base
            // Clone call on the next line.
            PackUnitDataContract copiedDataContract = new PackUnitDataContract();
            Clone(copiedDataContract);

            // Name is cloned rather than shared, so editing the copy's localized strings leaves
            // the source untouched; a null Name stays null.
            copiedDataContract.Name = (Name != null) ? (StringDataContract)Name.Clone() : null;
            // Type is an enum value, so plain assignment already gives an independent copy.
            copiedDataContract.Type = Type;

            return copiedDataContract;
        }
    }
}
