/*
 * Holds one pack's inventory record: stock quantities, min/max thresholds, storage locations, lot
 * and receiving details, per-supplier backorder dates and flags, all serialized as data members.
 * Validation comes from data annotations: ranges bound the quantities, string lengths bound the
 * text, and enum and UTC-date validators check the rest. Messages and labels come from
 * InventoryDataContractRes. Most members also carry StandardImportField, some with a default value
 * or aliases; Supplier does not.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;

#endregion

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class InventoryDataContract : CdmDataContractBase
    {
        /// <summary>
        /// PackUniqueId is the only member marked RecordMeaningful. Its StandardImportField lists
        /// the alias "Pack" and the value attribute name "UniqueId".
        /// </summary>
        [DataMember]
        [RecordMeaningful]
        [StandardImportField(Aliases = new[] {"Pack"}, AttributeNameForValue = new[] {"UniqueId"})]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// There is no Required attribute, so a null expiry date passes the standard annotations.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "ExpiryDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Supplier is a nested contract with only a display name. The member has no
        /// StandardImportField and no validation attribute.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "Supplier")]
        public SupplierDataContract Supplier { get; set; }

        /// <summary>
        /// Managed and IsFavorite are the two booleans given DefaultValue = false in
        /// StandardImportField.
        /// </summary>
        [DataMember]
        [StandardImportField(DefaultValue = false)]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "Managed")]
        public bool Managed { get; set; }

        /// <summary>
        /// QtyOnHand accepts negatives down to -999999, and RangeAttribute lets null through, so an
        /// absent quantity is valid. DisplayFormat F2 shows 12.5 as 12.50, in edit mode as well.
        /// </summary>
        [DataMember]
        [StandardImportField(DefaultValue = 0)]
        [Display(
            ResourceType = typeof (InventoryDataContractRes),
            Name = "QtyOnHand")]
        [Range(-999999, 999999, ErrorMessageResourceType = typeof(InventoryDataContractRes), ErrorMessageResourceName = "MinMaxQtyOnHand")]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        public decimal? QtyOnHand { get; set; }

        /// <summary>
        /// Same -999999 to 999999 bound as QtyOnHand, so a negative minimum passes validation.
        /// </summary>
        [DataMember]
        [StandardImportField(DefaultValue = 0)]
        [Display(
            ResourceType = typeof(InventoryDataContractRes),
            Name = "MinimumQtyRequired")]
        [Range(-999999, 999999, ErrorMessageResourceType = typeof(InventoryDataContractRes), ErrorMessageResourceName = "MinMaxMinimumQtyRequired")]
        public decimal? MinimumQtyRequired { get; set; }

        /// <summary>
        /// Unlike the minimum, the maximum's lower bound is 0: a value of -1 fails with the
        /// MinMaxMaximumQtyRequired message, while null still passes.
        /// </summary>
        [DataMember]
        [StandardImportField(DefaultValue = 0)]
        [ Display(
            ResourceType = typeof(InventoryDataContractRes),
            Name = "MaximumQtyRequired")]
        [Range(0, 999999, ErrorMessageResourceType = typeof(InventoryDataContractRes), ErrorMessageResourceName = "MinMaxMaximumQtyRequired")]
        public decimal? MaximumQtyRequired { get; set; }

        /// <summary>
        /// StringLength caps Note at 4000 characters: a 4001-character note fails with
        /// NoteMaximumLength, while null passes.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [StringLength(4000, ErrorMessageResourceType = typeof (InventoryDataContractRes), ErrorMessageResourceName = "NoteMaximumLength")]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "Note")]
        public string Note { get; set; }

        /// <summary>
        /// EnumValueExists is applied to each enum member of this contract: Source, ProductType and
        /// MinMaxCalculationType.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        [Display(
            ResourceType = typeof (InventoryDataContractRes),
            Name = "Source")]
        public InventorySource Source { get; set; }

        /// <summary>
        /// QtyOnBackorder and QtyOnOrder have no range checks, unlike the quantities above.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "QtyOnBackorder")]
        public decimal? QtyOnBackorder { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "QtyOnOrder")]
        public decimal? QtyOnOrder { get; set; }

        /// <summary>
        /// LastReceivingDate and OrderDate are hinted as DataType.DateTime, which keeps a time
        /// part; the other dates here are date-only.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "LastReceivingDate")]
        [DataType(DataType.DateTime)]
        [UtcDateValidator]
        public DateTime? LastReceivingDate { get; set; }

        /// <summary>
        /// A lot number longer than 20 characters fails with LotNumberMaximumLength.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [StringLength(20, ErrorMessageResourceType = typeof (InventoryDataContractRes), ErrorMessageResourceName = "LotNumberMaximumLength")]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "LotNumber")]
        public string LotNumber { get; set; }

        /// <summary>
        /// Each of the three location fields allows 100 characters, and all three share the
        /// LocationMaximumLength message.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [StringLength(100, ErrorMessageResourceType = typeof(InventoryDataContractRes), ErrorMessageResourceName = "LocationMaximumLength")]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "Location1")]
        public string Location1 { get; set; }

        [DataMember]
        [StandardImportField]
        [StringLength(100, ErrorMessageResourceType = typeof(InventoryDataContractRes), ErrorMessageResourceName = "LocationMaximumLength")]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "Location2")]
        public string Location2 { get; set; }

        [DataMember]
        [StandardImportField]
        [StringLength(100, ErrorMessageResourceType = typeof(InventoryDataContractRes), ErrorMessageResourceName = "LocationMaximumLength")]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "Location3")]
        public string Location3 { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "OrderDate")]
        [DataType(DataType.DateTime)]
        [UtcDateValidator]
        public DateTime? OrderDate { get; set; }

        /// <summary>
        /// LastReceivingQuantity has no range bound.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "LastReceivingQuantity")]
        public decimal? LastReceivingQuantity { get; set; }

        [DataMember]
        [StandardImportField(DefaultValue = false)]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "IsFavorite")]
        public bool IsFavorite { get; set; }

        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        [Display(
            ResourceType = typeof(InventoryDataContractRes),
            Name = "ProductType")]
        public Enum.InventoryProductType ProductType { get; set; }

        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        [Display(ResourceType = typeof(InventoryDataContractRes),
            Name = "MinMaxCalculationType")]
        public Enum.MinMaxCalculationType MinMaxCalculationType { get; set; }

        /// <summary>
        /// MinMaxEffectiveDate is date-only and optional, checked by UtcDateValidator like the
        /// other dates.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [DataType(DataType.Date)]
        [Display(ResourceType = typeof(InventoryDataContractRes),
            Name = "MinMaxEffectiveDate")]
        [UtcDateValidator]
        public DateTime? MinMaxEffectiveDate { get; set; }
        
        /// <summary>
        /// Three optional date-only backorder dates follow, one per supplier, each checked by
        /// UtcDateValidator.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(
            ResourceType = typeof(InventoryDataContractRes),
            Name = "McKessonBackorderUntil")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        public DateTime? McKessonBackorderUntil { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(
            ResourceType = typeof(InventoryDataContractRes),
            Name = "KohlFrischBackorderUntil")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        public DateTime? KohlFrischBackorderUntil { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(
            ResourceType = typeof(InventoryDataContractRes),
            Name = "PharmaPlusBackorderUntil")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        public DateTime? PharmaPlusBackorderUntil { get; set; }

        /// <summary>
        /// A nullable short, so only values from -32768 to 32767 can be carried.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (InventoryDataContractRes), Name = "SupplierPriority")]
        public short? SupplierPriority { get; set; }
    }
}
