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
    /// Configurable list entry. StandardList names the list, and StandardValue, when present,
    /// identifies a built-in entry within it.
    /// </summary>
    [DataContract]
    [UssIncluded(Name="ListItem")]
    public class ListItemDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the standard list.
        /// </summary>
        /// <value>
        /// The standard list.
        /// </value>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [EnumValueExists]
        [Display(ResourceType = typeof(ListItemDataContractRes), Name = "StandardList")]
        [UssIncluded(Name="StandardList")]
        public StandardList StandardList { get; set; }

        /// <summary>
        /// Gets or sets the standard value.
        /// </summary>
        /// <value>
        /// The standard value.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ListItemDataContractRes), Name = "StandardValue")]
        [UssIncluded(Name="StandardValue")]
        public int? StandardValue { get; set; }

        /// <summary>
        /// Gets or sets the display text.
        /// </summary>
        /// <value>
        /// The display text.
        /// </value>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [LocalizedStringLength(255)]
        [Display(ResourceType = typeof(ListItemDataContractRes), Name = "Text")]
        [UssIncluded(Name="Text")]
        public StringDataContract Text { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [LocalizedStringLength(25)]
        [Display(ResourceType = typeof(ListItemDataContractRes), Name = "Code")]
        [UssIncluded(Name="Code")]
        public StringDataContract Code { get; set; }

        /// <summary>
        /// Gets or sets the sequence.
        /// </summary>
        /// <value>
        /// The sequence.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ListItemDataContractRes), Name = "Sequence")]
        [UssIncluded(Name="Sequence")]
        public short Sequence { get; set; }

        /// <summary>
        /// Gets or sets the province unique id.
        /// </summary>
        /// <value>
        /// The province unique id.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(ListItemDataContractRes), Name = "Province")]
        [UssIncluded(Name="ProvinceUniqueId")]
        public Guid ProvinceUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the inactive aspect of a list item.
        /// </summary>
        /// <value>
        /// The inactive value.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ListItemDataContractRes), Name = "Inactive")]
        public bool Inactive { get; set; }

        /// <summary>
        /// Stable identifier for UI automation, built from the list name and the standard value
        /// rather than the localized text. Example: list X with StandardValue 3 gives "X-3"; with
        /// no value it gives "X-None".
        /// </summary>
        public string AutomationId
        {
            get { return this.StandardList + "-" + (!this.StandardValue.HasValue ? "None" : this.StandardValue.ToString()); }
        }

        /// <summary>
        /// The base members are copied first, then this class's own fields. Text and Code are
        /// deep-cloned; the other fields are value types.
        /// </summary>
        public object Clone()
        {
            var listItemDataContract = new ListItemDataContract();
            Clone(listItemDataContract);

            listItemDataContract.StandardList = this.StandardList;
            listItemDataContract.StandardValue = this.StandardValue;
            listItemDataContract.Text = this.Text != null ? this.Text.Clone() as StringDataContract : null;
            listItemDataContract.Code = this.Code != null ? this.Code.Clone() as StringDataContract : null;
            listItemDataContract.Sequence = this.Sequence;
            listItemDataContract.ProvinceUniqueId = this.ProvinceUniqueId;
            listItemDataContract.Inactive = this.Inactive;

            return listItemDataContract;
        }
    }
}
