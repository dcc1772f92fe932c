/*
 * Defines the serializable pricing policy record: a required price code, a localized name, fee,
 * markup and upcharge settings, compounding charges, a required base price type with ten optional
 * alternates, and a unitary price. Data-annotation attributes on each field take display labels
 * and error messages by key from PricingPolicyDataContractRes, and they bound text lengths and
 * numeric ranges. Clone builds a separate instance that copies every declared property plus the
 * inherited Id and UniqueId. It clones the localized name rather than sharing it.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.Attributes;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Pricing.Enum;
    using Infrastructure.DataContract.Resources.CDM;
    using Infrastructure.DataContract.Validator;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// Implements ICloneable, so Clone returns object and callers must cast the result back to
    /// PricingPolicyDataContract.
    /// </summary>
    [DataContract]
    public class PricingPolicyDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Required rejects null, and also empty or whitespace text, because AllowEmptyStrings is
        /// left false. StringLength then caps the code at 50 characters, so a 51-character code
        /// fails with the PriceCodeLength message.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "PriceCode")]
        [Required(ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "PriceCodeRequired")]
        [StringLength(50, ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "PriceCodeLength")]
        [RecordMeaningful]
        public string PriceCode { get; set; }

        /// <summary>
        /// A localized text object rather than a plain string. Its limit of 100 comes from the
        /// custom LocalizedStringLength attribute, and Clone calls the object's own Clone instead
        /// of copying the reference.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "Name")]
        [LocalizedStringLength(100)]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// A non-nullable bool, so a missing value deserializes as false. The import attribute also
        /// declares false as its default.
        /// </summary>
        [DataMember]
        [StandardImportField(DefaultValue = false)]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "NegotiatedPricingPolicy")]
        public bool Negociated { get; set; }

        /// <summary>
        /// An enum is a value type and never null, so a record that never sets it carries
        /// default(PricingFeeType).
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "FeeType")]
        [Required(ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "FeeTypeRequired")]
        public PricingFeeType FeeType { get; set; }

        /// <summary>
        /// Optional text. Null and empty values pass StringLength, which only checks the upper
        /// bound of 50 characters.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "FeeSession")]
        [StringLength(50, ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "FeeSessionLength")]
        public string FeeSession { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "FeeCode")]
        [StringLength(50, ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "FeeCodeLength")]
        public string FeeCode { get; set; }

        /// <summary>
        /// Nullable, and null passes both RegularExpression and Range, so the fee may be left out.
        /// When it is set, its text must be one to nine digits, optionally followed by a dot or a
        /// comma and one to four decimals. For example, 12.5 and 12,5 match, while 12.34567 and -1
        /// do not. Range then keeps the value between 0 and 10000 inclusive. F4 shows four
        /// decimals, so 12.5 is displayed as 12.5000, or 12,5000 in comma cultures, and both still
        /// match the pattern when edited.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "FixedFee")]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "FixedFeeNotValid")]
        [Range(0, 10000, ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "FixedFeeOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F4}", ApplyFormatInEditMode = true)]
        public decimal? FixedFee { get; set; }

        /// <summary>
        /// A non-nullable enum, so an unset value arrives as default(PricingMarkupType).
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "MarkupType")]
        [Required(ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "MarkupTypeRequired")]
        public PricingMarkupType MarkupType { get; set; }

        /// <summary>
        /// Same numeric rule as FixedFee: null is allowed, otherwise up to four decimals after a
        /// dot or comma and a value from 0 to 10000.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "Markup")]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "MarkupNotValid")]
        [Range(0, 10000, ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "MarkupOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F4}", ApplyFormatInEditMode = true)]
        public decimal? Markup { get; set; }

        /// <summary>
        /// Optional text of at most 50 characters.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "MarkupGrid")]
        [StringLength(50, ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "MarkupGridLength")]
        public string MarkupGrid { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "UpchargeType")]
        [Required(ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "UpchargeTypeRequired")]
        public PricingUpChargeType UpchargeType { get; set; }

        /// <summary>
        /// Validated exactly as FixedFee and Markup: optional, at most nine digits and four
        /// decimals, range 0 to 10000.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "Upcharge")]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "UpchargeNotValid")]
        [Range(0, 10000, ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "UpchargeOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F4}", ApplyFormatInEditMode = true)]
        public decimal? Upcharge { get; set; }

        /// <summary>
        /// Has a tighter bound than the other amounts, 0 to 100. A value of 150 matches the pattern
        /// but fails the range check with the CompoundingFeePerMinuteOutOfRange message.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "CompoundingFeePerMinute")]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "CompoundingFeePerMinuteNotValid")]
        [Range(0, 100, ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "CompoundingFeePerMinuteOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F4}", ApplyFormatInEditMode = true)]
        public decimal? CompoundingFeePerMinute { get; set; }

        /// <summary>
        /// Uses the general 0 to 10000 bound rather than the per-minute one, with the same
        /// four-decimal pattern.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "FixedCompoundFee")]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "FixedCompoundFeeNotValid")]
        [Range(0, 10000, ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "FixedCompoundFeeOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F4}", ApplyFormatInEditMode = true)]
        public decimal? FixedCompoundFee { get; set; }

        /// <summary>
        /// Non-nullable, so the base price type always holds a value. Each of the ten alternates
        /// below is nullable and may be left empty.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "BasePriceType")]
        [Required(ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "BasePriceTypeRequired")]
        public PriceType BasePriceType { get; set; }

        /// <summary>
        /// First of ten optional alternate slots. A null leaves the slot empty, and Clone copies
        /// all ten slots one by one.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "AltPriceType1")]
        public PriceType? AltPriceType1 { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "AltPriceType2")]
        public PriceType? AltPriceType2 { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "AltPriceType3")]
        public PriceType? AltPriceType3 { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "AltPriceType4")]
        public PriceType? AltPriceType4 { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "AltPriceType5")]
        public PriceType? AltPriceType5 { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "AltPriceType6")]
        public PriceType? AltPriceType6 { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "AltPriceType7")]
        public PriceType? AltPriceType7 { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "AltPriceType8")]
        public PriceType? AltPriceType8 { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "AltPriceType9")]
        public PriceType? AltPriceType9 { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "AltPriceType10")]
        public PriceType? AltPriceType10 { get; set; }

        /// <summary>
        /// Validated with the same pattern, the same 0 to 10000 range and the same four-decimal
        /// display as the other amounts.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PricingPolicyDataContractRes), Name = "UnitaryPrice")]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,4})?$", ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "UnitaryPriceNotValid")]
        [Range(0, 10000, ErrorMessageResourceType = typeof(PricingPolicyDataContractRes), ErrorMessageResourceName = "UnitaryPriceOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F4}", ApplyFormatInEditMode = true)]
        public decimal? UnitaryPrice { get; set; }

        /// <summary>
        /// Value-type and string properties are assigned directly, which is enough because strings
        /// cannot change in place. Name is the only member that gets its own copy. Of the inherited
        /// members, only Id and UniqueId are set here. Any property added to this class must also
        /// be added to this initializer, or clones will carry that property's default value.
        /// </summary>
        public object Clone()
        {
            // A null Name stays null instead of having Clone called on it.
            return new PricingPolicyDataContract()
            {
                Id = Id,
                UniqueId = UniqueId,
                PriceCode = PriceCode,
                Name = Name != null ? (StringDataContract)Name.Clone() : null,
                Negociated = Negociated,
                FeeType = FeeType,
                FeeSession = FeeSession,
                FeeCode = FeeCode,
                FixedFee = FixedFee,
                MarkupType = MarkupType,
                Markup = Markup,
                MarkupGrid = MarkupGrid,
                UpchargeType = UpchargeType,
                Upcharge = Upcharge,
                CompoundingFeePerMinute = CompoundingFeePerMinute,
                FixedCompoundFee = FixedCompoundFee,
                BasePriceType = BasePriceType,
                AltPriceType1 = AltPriceType1,
                AltPriceType2 = AltPriceType2,
                AltPriceType3 = AltPriceType3,
                AltPriceType4 = AltPriceType4,
                AltPriceType5 = AltPriceType5,
                AltPriceType6 = AltPriceType6,
                AltPriceType7 = AltPriceType7,
                AltPriceType8 = AltPriceType8,
                AltPriceType9 = AltPriceType9,
                AltPriceType10 = AltPriceType10,
                UnitaryPrice = UnitaryPrice
            };
        }
    }
}
