using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Resources.Validator;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents the pack
    /// </summary>
    [DataContract]
    public class PackDataContract : CdmDataContractBase
    {
        private InventoryDataContract _inventory;

        private PackConfigurationDataContract _packConfiguration;

        private PackSizeDataContract[] _packSizesDatContacts;

        #region Not Concurrency checked

        public static readonly decimal DefaultContentQuantity = decimal.One;

        /// <summary>
        /// Product unique Id for this pack
        /// </summary>
        [DataMember]
        [RecordMeaningful]
        [Display(ResourceType = typeof (PackDataContractRes), Name = "ProductUniqueId")]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// The quantity for this pack considering the prescription pack level
        /// </summary>
        public decimal Quantity
        {
            get
            {
                // PackSizes never returns null, so this branch is not reached through the getter.
                if (PackSizes == null)
                {
                    return default;
                }

                // SingleOrDefault throws InvalidOperationException if two non-deleted pack sizes
                // share the prescription level, so at most one live pack size may sit at that
                // level.
                PackSizeDataContract prescriptionPackSize = PackSizes.SingleOrDefault(ps => ps.Level == PrescriptionUnitLevel && !ps.Deleted.HasValue);
                if (prescriptionPackSize == null)
                {
                    // if none of the packsizes level matches the prescription unit level, we need return 1 pack
                    return PackSizes.Any(ps => ps.Level == PackSizeLevel.Pack) ? DefaultContentQuantity : decimal.Zero;
                }

                // Any prescribing level other than Pack counts as one of that unit.
                if (prescriptionPackSize.Level != PackSizeLevel.Pack)
                {
                    return DefaultContentQuantity;
                }

                // Prescribing by Pack: per PackUniqueId take the smallest quantity among levels
                // above Pack. SingleOrDefault throws if those sizes span more than one
                // PackUniqueId, and gives 0 when none exist.
                return PackSizes.Where(ps => ps.Level > PackSizeLevel.Pack)
                                .GroupBy(ps => ps.PackUniqueId)
                                .Select(g => g.Min(ps => ps.Quantity))
                                .SingleOrDefault();
            }
        }

        public PackUnitDataContract PrescriptionPackUnit
        {
            get
            {
                if (PackSizes == null)
                {
                    return null;
                }

                //Get the first packsize that match with the prescription unit level that is not deleted
                var prescriptionPackSize = PackSizes.SingleOrDefault(ps => ps.Level == PrescriptionUnitLevel && !ps.Deleted.HasValue);
                if (prescriptionPackSize == null)
                {
                    prescriptionPackSize = PackSizes.SingleOrDefault(ps => ps.Level == PackSizeLevel.Pack && !ps.Deleted.HasValue) ?? PackSizes.FirstOrDefault();
                }

                return prescriptionPackSize?.PackUnit;
            }
        }

        /// <summary>
        /// Reads the UPC of the first Pack-level entry, deleted or not, regardless of
        /// PrescriptionUnitLevel.
        /// </summary>
        public string PrescriptionPackUpc
        {
            get { return PackPackSize == null ? null : PackPackSize.Upc; }
        }

        public decimal PrescriptionPackSizeQuantity
        {
            get
            {
                if (PackSizes == null)
                {
                    return decimal.Zero;
                }

                //Get the first packsize that match with the prescription unit level that is not deleted
                var prescriptionPackSize = PackSizes.SingleOrDefault(ps => ps.Level == PrescriptionUnitLevel && !ps.Deleted.HasValue);
                if (prescriptionPackSize == null)
                {
                    prescriptionPackSize = PackSizes.SingleOrDefault(ps => ps.Level == PackSizeLevel.Pack && !ps.Deleted.HasValue) ?? PackSizes.FirstOrDefault();
                }

                // Zero when PackSizes is empty.
                return prescriptionPackSize?.Quantity ?? decimal.Zero;
            }
        }

        public PackSizeLevel PrescriptionPackSizeLevel
        {
            get
            {
                if (PackSizes == null)
                {
                    // Unit is also the result for an empty PackSizes array.
                    return PackSizeLevel.Unit;
                }

                //Get the first packsize that match with the prescription unit level
                var prescriptionPackSize = PackSizes.SingleOrDefault(ps => ps.Level == PrescriptionUnitLevel && !ps.Deleted.HasValue);
                if (prescriptionPackSize == null)
                {
                    prescriptionPackSize = PackSizes.SingleOrDefault(ps => ps.Level == PackSizeLevel.Pack && !ps.Deleted.HasValue) ?? PackSizes.FirstOrDefault();
                }

                return prescriptionPackSize?.Level ?? PackSizeLevel.Unit;
            }
        }

        /// <summary>
        /// Indicates that the product is not able to split in a different format than the one defined. The user are not able to split smaller packages from this product
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (PackDataContractRes), Name = "Indivisible")]
        public bool Indivisible { get; set; }

        /// <summary>
        /// Indicates if the pack is active to be assigned and committed to resource (facility, provider)
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (PackDataContractRes), Name = "Active")]
        [Required(ErrorMessageResourceType = typeof (PackDataContractRes), ErrorMessageResourceName = "ActiveRequired")]
        public bool Active { get; set; }

        /// <summary>
        /// Indicates if this pack is used to redirect other packs
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (PackDataContractRes), Name = "IsRedirectPack")]
        [Required(ErrorMessageResourceType = typeof (PackDataContractRes), ErrorMessageResourceName = "IsRedirectPackRequired")]
        public bool IsRedirectPack { get; set; }

        /// <summary>
        /// In case this pack is deactivated, the deactivation reason
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (PackDataContractRes), Name = "PackDeactivationReason")]
        public PackDeactivationReason? DeactivationReason { get; set; }

        /// <summary>
        /// Used in case of this pack is deactivated, this will define the redirection pack that should replace this one (DIN)
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (PackDataContractRes), Name = "RedirectionPackUniqueId")]
        public Guid? RedirectionPackUniqueId { get; set; }

        /// <summary>
        /// The redirection pack description (DIN)
        /// </summary>
        [DataMember]
        public StringDataContract RedirectionPackDescription { get; set; }

        /// <summary>
        /// The pack description like V01549751 20MG PLAQ20 X 14 X 1 JJSV!!
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (PackDataContractRes), Name = "Description")]
        [LocalizedStringLength(100)]
        public StringDataContract Description { get; set; }

        /// <summary>
        /// The prescribing option for this pack
        /// </summary>
        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        [Display(ResourceType = typeof (PackDataContractRes), Name = "PrescriptionUnitLevel")]
        public PackSizeLevel? PrescriptionUnitLevel { get; set; }

        /// <summary>
        /// The pack fee code
        /// </summary>
        /// <remarks>
        /// This properties is a workaround created to remove the need of the client to know about the PackConfiguration property and its selector
        /// </remarks>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (PackConfigurationDataContractRes), Name = "FeeCode")]
        [StringLength(50, ErrorMessageResourceType = typeof (PackConfigurationDataContractRes), ErrorMessageResourceName = "FeeCodeMaximumLength")]
        public string FeeCode
        {
            // The getter returns an empty string with no configuration but never creates one, so
            // reading stays free of side effects.
            get { return PackConfiguration == null ? string.Empty : PackConfiguration.FeeCode; }
            set
            {
                // Setting any of FeeCode, FeeSession or Markup creates the configuration on
                // demand. That goes through the PackConfiguration setter, which stamps it with
                // this pack's UniqueId.
                if (PackConfiguration != null)
                    PackConfiguration.FeeCode = value;
                else
                    PackConfiguration = new PackConfigurationDataContract {FeeCode = value};
            }
        }

        /// <summary>
        /// The pack fee session
        /// </summary>
        /// <remarks>
        /// This properties is a workaround created to remove the need of the client to know about the PackConfiguration property and its selector
        /// </remarks>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (PackConfigurationDataContractRes), Name = "FeeSession")]
        [StringLength(50, ErrorMessageResourceType = typeof (PackConfigurationDataContractRes), ErrorMessageResourceName = "FeeSessionMaximumLength")]
        public string FeeSession
        {
            get { return PackConfiguration == null ? string.Empty : PackConfiguration.FeeSession; }
            set
            {
                if (PackConfiguration != null)
                    PackConfiguration.FeeSession = value;
                else
                    PackConfiguration = new PackConfigurationDataContract {FeeSession = value};
            }
        }

        /// <summary>
        /// The pack markup for the pharmacy cut from the price
        /// </summary>
        /// <remarks>
        /// This properties is a workaround created to remove the need of the client to know about the PackConfiguration property and its selector
        /// </remarks>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof (PackConfigurationDataContractRes), Name = "Markup")]
        [RegularExpression(@"^[+-]?\d+(?:[.,]\d{1,2})?0*$", ErrorMessageResourceType = typeof (StandardValidationMessage), ErrorMessageResourceName = "FieldIsInvalid")] // Verify if value match a decimal with at maximum 2 digit on the right of the point sign (',' || '.')
        [Range(-1000d, 1000d, ErrorMessageResourceType = typeof (StandardValidationMessage), ErrorMessageResourceName = "FieldIsOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        public decimal? Markup
        {
            // Null when there is no configuration, because default of decimal? is null.
            get { return PackConfiguration == null ? default : PackConfiguration.Markup; }
            set
            {
                if (PackConfiguration != null)
                    PackConfiguration.Markup = value;
                else
                    PackConfiguration = new PackConfigurationDataContract {Markup = value};
            }
        }

        /// <summary>
        /// The linked third parties to this pack
        /// </summary>
        [DataMember]
        public List<Guid> ThirdParties { get; set; }

        /// <summary>
        /// The inventory info for this pack
        /// </summary>
        [DataMember]
        public InventoryDataContract Inventory
        {
            get { return _inventory; }
            // The child is stamped with UniqueId only when assigned. If UniqueId changes
            // afterwards, the inventory keeps the old id until it is assigned again.
            set
            {
                _inventory = value;

                if (_inventory != null)
                    _inventory.PackUniqueId = UniqueId;
            }
        }

        /// <summary>
        /// The pack configuration info
        /// </summary>
        [DataMember]
        public PackConfigurationDataContract PackConfiguration
        {
            get { return _packConfiguration; }
            // Same rule as Inventory: PackUniqueId is copied from UniqueId only at assignment.
            set
            {
                _packConfiguration = value;

                if (_packConfiguration != null)
                    _packConfiguration.PackUniqueId = UniqueId;
            }
        }

        /// <summary>
        /// The pack sizes for this product
        /// </summary>
        [DataMember]
        public PackSizeDataContract[] PackSizes
        {
            get
            {
                // Lazily replaces null, including a null left by deserialization, with an empty
                // array, so callers may enumerate without a null check.
                return _packSizesDatContacts ?? (_packSizesDatContacts = new PackSizeDataContract[0]);
            }
            set { _packSizesDatContacts = value; }
        }

        /// <summary>
        /// Used to get the full description based on the pack size configuration
        /// </summary>
        /// <param name="cultureInfo">The culture info for the result language</param>
        public string GetFullDescription(CultureInfo cultureInfo)
        {
            //Get a string representation of the pack size like X vial, Y comprimes x Z packs
            StringBuilder packSizeStringBuilder = new StringBuilder();

            // Without a Pack-level entry no size text is produced, even if other levels exist;
            // only the description is output.
            if (PackPackSize != null)
            {
                string tmpPackSizeDescription = "";

                if (CasePackSize != null)
                {
                    // Math.Round uses banker's rounding, so a ratio of 2.5 prints as 2. A zero
                    // Pack quantity throws DivideByZeroException, and a null PackUnit throws.
                    packSizeStringBuilder.AppendFormat("{0} {1}", Math.Round(CasePackSize.Quantity / PackPackSize.Quantity).ToString("0.####"), PackPackSize.PackUnit.Name.GetLanguage(cultureInfo));
                }

                if (SubPackPackSize != null)
                {
                    tmpPackSizeDescription = string.Format("{0} {1}", Math.Round(PackPackSize.Quantity / SubPackPackSize.Quantity).ToString("0.####"), SubPackPackSize.PackUnit.Name.GetLanguage(cultureInfo));

                    // The " X " separator is added only when something already precedes it.
                    packSizeStringBuilder.AppendFormat(packSizeStringBuilder.Length > 0 ? " X {0}" : "{0}", tmpPackSizeDescription);
                }

                tmpPackSizeDescription = string.Empty;
                if (UnitPackSize != null)
                {
                    // With a SubPack the unit count is the SubPack quantity, otherwise the Pack
                    // quantity. Only the second branch tolerates a null Unit PackUnit.
                    if (SubPackPackSize != null)
                        tmpPackSizeDescription = string.Format("{0} {1}", SubPackPackSize.Quantity.ToString("0.####"), UnitPackSize.PackUnit.Name.GetLanguage(cultureInfo));
                    else
                        tmpPackSizeDescription = string.Format("{0} {1}", PackPackSize.Quantity.ToString("0.####"), UnitPackSize.PackUnit != null ? UnitPackSize.PackUnit.Name.GetLanguage(cultureInfo) : "");

                    packSizeStringBuilder.AppendFormat(packSizeStringBuilder.Length > 0 ? " X {0}" : "{0}", tmpPackSizeDescription);
                }
            }

            // The description follows the sizes after a comma, or stands alone when there are no
            // sizes.
            if (Description != null && !string.IsNullOrEmpty(Description.GetLanguage(cultureInfo)))
            {
                packSizeStringBuilder.AppendFormat(packSizeStringBuilder.Length > 0 ? ", {0}" : "{0}", Description.GetLanguage(cultureInfo));
            }

            return packSizeStringBuilder.ToString();
        }

        #endregion

        /// <summary>
        /// The full description based on the pack size configuration in the current language
        /// </summary>
        public string FullDescription
        {
            get
            {
                //Get a string representation of the pack size like X vial, Y comprimes x Z packs
                StringBuilder packSizeStringBuilder = new StringBuilder();

                if (PackPackSize != null)
                {
                    string tmpPackSizeDescription = "";

                    if (CasePackSize != null)
                    {
                        packSizeStringBuilder.AppendFormat("{0} {1}", Math.Round(CasePackSize.Quantity / PackPackSize.Quantity).ToString("0.####"), PackPackSize.PackUnit.Name.Current);
                    }

                    if (SubPackPackSize != null)
                    {
                        tmpPackSizeDescription = string.Format("{0} {1}", Math.Round(PackPackSize.Quantity / SubPackPackSize.Quantity).ToString("0.####"), SubPackPackSize.PackUnit.Name.Current);

                        packSizeStringBuilder.AppendFormat(packSizeStringBuilder.Length > 0 ? " X {0}" : "{0}", tmpPackSizeDescription);
                    }

                    tmpPackSizeDescription = string.Empty;
                    if (UnitPackSize != null)
                    {
                        if (SubPackPackSize != null)
                            tmpPackSizeDescription = string.Format("{0} {1}", SubPackPackSize.Quantity.ToString("0.####"), UnitPackSize.PackUnit.Name.Current);
                        else
                            tmpPackSizeDescription = string.Format("{0} {1}", PackPackSize.Quantity.ToString("0.####"), UnitPackSize.PackUnit != null ? UnitPackSize.PackUnit.Name.Current : "");

                        packSizeStringBuilder.AppendFormat(packSizeStringBuilder.Length > 0 ? " X {0}" : "{0}", tmpPackSizeDescription);
                    }
                }

                if (Description != null && !string.IsNullOrEmpty(Description.Current))
                {
                    packSizeStringBuilder.AppendFormat(packSizeStringBuilder.Length > 0 ? ", {0}" : "{0}", Description.Current);
                }

                return packSizeStringBuilder.ToString();
            }
        }

        /// <summary>
        /// Inventory figures are held per pack. Dividing by the prescription-level quantity
        /// converts them: 2 packs on hand with a level quantity of 30 gives 0.0667. No inventory
        /// gives 0, no matching level divides by 1, and a zero level quantity throws.
        /// </summary>
        public decimal QuantityOnHandByPrescriptionUnit
        {
            get
            {
                decimal quantityOnHandByPackLevel = default;
                decimal rxUnitPackQuantity = decimal.One;

                if (Inventory != null)
                {
                    quantityOnHandByPackLevel = Inventory.QtyOnHand.GetValueOrDefault(decimal.Zero);
                }

                if (RxUnitPackPackSize != null)
                {
                    rxUnitPackQuantity = RxUnitPackPackSize.Quantity;
                }

                // Not rounded, unlike the minimum and maximum figures.
                return quantityOnHandByPackLevel / rxUnitPackQuantity;
            }
        }

        public decimal QuantityOnOrderByPrescriptionUnit
        {
            get
            {
                decimal quantityOnOrderByPackLevel = default;
                decimal rxUnitPackQuantity = decimal.One;

                if (Inventory != null)
                {
                    quantityOnOrderByPackLevel = Inventory.QtyOnOrder.GetValueOrDefault(decimal.Zero);
                }

                if (RxUnitPackPackSize != null)
                {
                    rxUnitPackQuantity = RxUnitPackPackSize.Quantity;
                }

                return quantityOnOrderByPackLevel / rxUnitPackQuantity;
            }
        }

        public decimal LastReceivingQuantityByPrescriptionUnit
        {
            get
            {
                decimal lastReceivingQuantityByPackLevel = default;
                decimal rxUnitPackQuantity = decimal.One;

                if (Inventory != null)
                {
                    lastReceivingQuantityByPackLevel = Inventory.LastReceivingQuantity.GetValueOrDefault(decimal.Zero);
                }

                if (RxUnitPackPackSize != null)
                {
                    rxUnitPackQuantity = RxUnitPackPackSize.Quantity;
                }

                return lastReceivingQuantityByPackLevel / rxUnitPackQuantity;
            }
        }

        public decimal QuantityOnBackOrderByPrescriptionUnit
        {
            get
            {
                decimal quantityOnBackOrderByPackLevel = default;
                decimal rxUnitPackQuantity = decimal.One;

                if (Inventory != null)
                {
                    quantityOnBackOrderByPackLevel = Inventory.QtyOnBackorder.GetValueOrDefault(decimal.Zero);
                }

                if (RxUnitPackPackSize != null)
                {
                    rxUnitPackQuantity = RxUnitPackPackSize.Quantity;
                }

                return quantityOnBackOrderByPackLevel / rxUnitPackQuantity;
            }
        }

        public decimal MinimumQuantityRequiredByPrescriptionUnit
        {
            get
            {
                decimal minimumQuantityRequiredByPackLevel = default;
                decimal rxUnitPackQuantity = decimal.One;

                if (Inventory != null)
                {
                    minimumQuantityRequiredByPackLevel = Inventory.MinimumQtyRequired.GetValueOrDefault(decimal.Zero);
                }

                if (RxUnitPackPackSize != null)
                {
                    rxUnitPackQuantity = RxUnitPackPackSize.Quantity;
                }

                // Rounded to 2 decimals with banker's rounding, e.g. 1 / 3 gives 0.33.
                return Math.Round(minimumQuantityRequiredByPackLevel / rxUnitPackQuantity, 2);
            }
        }

        public decimal? MinimumQtyRequired
        {
            get => Inventory?.MinimumQtyRequired;
        }

        public decimal? MaximumQtyRequired
        {
            get => Inventory?.MaximumQtyRequired;
        }

        public decimal MaximumQuantityRequiredByPrescriptionUnit
        {
            get
            {
                decimal maximumQuantityRequiredByPackLevel = default;
                decimal rxUnitPackQuantity = decimal.One;

                if (Inventory != null)
                {
                    maximumQuantityRequiredByPackLevel = Inventory.MaximumQtyRequired.GetValueOrDefault(decimal.Zero);
                }

                if (RxUnitPackPackSize != null)
                {
                    rxUnitPackQuantity = RxUnitPackPackSize.Quantity;
                }

                // Same conversion and 2-decimal rounding as the minimum.
                return Math.Round(maximumQuantityRequiredByPackLevel / rxUnitPackQuantity, 2);
            }
        }

        /// <summary>
        /// Unlike the Single lookups above, this ignores Deleted and takes the first match, so a
        /// deleted entry may supply the divisor. A null PrescriptionUnitLevel matches nothing.
        /// </summary>
        private PackSizeDataContract RxUnitPackPackSize => PackSizes.FirstOrDefault(ps => ps.Level == PrescriptionUnitLevel);

        /// <summary>
        /// These lookups ignore Deleted and take the first entry at each level.
        /// </summary>
        private PackSizeDataContract PackPackSize => PackSizes.FirstOrDefault(ps => ps.Level == PackSizeLevel.Pack);

        private PackSizeDataContract SubPackPackSize => PackSizes.FirstOrDefault(ps => ps.Level == PackSizeLevel.SubPack);

        private PackSizeDataContract UnitPackSize => PackSizes.FirstOrDefault(ps => ps.Level == PackSizeLevel.Unit);

        private PackSizeDataContract CasePackSize => PackSizes.FirstOrDefault(ps => ps.Level == PackSizeLevel.Case);
    }
}
