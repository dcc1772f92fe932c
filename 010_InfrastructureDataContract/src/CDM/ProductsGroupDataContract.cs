/*
 * Defines a products group together with its validation rules: a required name of 1 to 100
 * characters, optional minimum and maximum quantities within set ranges, enum-checked calculation,
 * group type and order-management settings, and the packs assigned to the group.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped in one file for simplicity")]
    [DataContract]
    public class ProductsGroupDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Required with AllowEmptyStrings false rejects null, empty and whitespace-only names, and
        /// StringLength rejects names of 101 or more characters; both report the same
        /// NameMinimumMaximumLength message.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(ProductsGroupDataContractRes), ErrorMessageResourceName = "NameMinimumMaximumLength")]
        [StringLength(100, MinimumLength = 1, ErrorMessageResourceType = typeof(ProductsGroupDataContractRes), ErrorMessageResourceName = "NameMinimumMaximumLength")]
        [Display(ResourceType = typeof(ProductsGroupDataContractRes), Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Accepts -999999 through 999999 inclusive, and a null value passes because RangeAttribute
        /// treats null as valid; so the minimum may be negative while the maximum may not.
        /// </summary>
        [DataMember]
        [StandardImportField(DefaultValue = 0)]
        [Display(ResourceType = typeof(ProductsGroupDataContractRes), Name = "MinimumQtyRequired")]
        [Range(-999999, 999999, ErrorMessageResourceType = typeof(ProductsGroupDataContractRes), ErrorMessageResourceName = "MinMaxMinimumQtyRequired")]
        public decimal? MinimumQtyRequired { get; set; }

        /// <summary>
        /// The range starts at 0, so -1 fails with MinMaxMaximumQtyRequired; no attribute compares
        /// this value with MinimumQtyRequired.
        /// </summary>
        [DataMember]
        [StandardImportField(DefaultValue = 0)]
        [Display(ResourceType = typeof(ProductsGroupDataContractRes), Name = "MaximumQtyRequired")]
        [Range(0, 999999, ErrorMessageResourceType = typeof(ProductsGroupDataContractRes), ErrorMessageResourceName = "MinMaxMaximumQtyRequired")]
        public decimal? MaximumQtyRequired { get; set; }

        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        [Display(ResourceType = typeof(ProductsGroupDataContractRes), Name = "MinMaxCalculationType")]
        public MinMaxCalculationType MinMaxCalculationType { get; set; }

        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        [Display(ResourceType = typeof(ProductsGroupDataContractRes), Name = "GroupType")]
        public InventoryProductType GroupType { get; set; }

        /// <summary>
        /// Nullable, so a group may have no order-management setting.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        [Display(ResourceType = typeof(ProductsGroupDataContractRes), Name = "OrderManagement")]
        public ProductsToOrderManagement? OrderManagement { get; set; }
        
        /// <summary>
        /// Has no validation or import attributes here; each ProductsGroupPackDataContract item
        /// carries its own group and pack identifiers.
        /// </summary>
        [DataMember]
        public ProductsGroupPackDataContract[] ProductsGroupPackDataContractList { get; set; }
    }
}
