/*
 * Carries one fee code as a serializable contract whose attributes drive validation and display: a
 * short required code, a required pricing grid text, an enum scale and six decimal amounts each
 * bounded by both a digit pattern and a numeric range. Display names are looked up in
 * FeeCodeDataContractRes and error texts in StandardValidationMessage, so validation failures
 * reuse the shared message keys. Every amount is formatted with two decimals, in edit mode as well
 * as display.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Resources.Validator;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class FeeCodeDataContract : CdmDataContractBase
    {
        [DataMember]
        public Guid FeeSessionUniqueId { get; set; }

        /// <summary>
        /// Required and at most 3 characters, so "ABCD" fails with the FieldIsTooLong message and
        /// an empty or null value fails with FieldIsRequired.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.Code)]
        [StringLength(3, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsTooLong))]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsRequired))]
        public string Code { get; set; }

        /// <summary>
        /// Required text of up to 100 characters; no pattern restricts which characters it may
        /// hold.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.PricingGrid)]
        [StringLength(100, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsTooLong))]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsRequired))]
        public string PricingGrid { get; set; }

        /// <summary>
        /// Optional: only the 500-character limit applies, and a null value passes validation.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.Description)]
        [StringLength(500, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsTooLong))]
        public string Description { get; set; }

        /// <summary>
        /// EnumValueExists checks that the value is a defined FeeCodeScale member, because a
        /// deserialized enum can carry any underlying integer.
        /// </summary>
        [DataMember]
        [EnumValueExists]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.Scale)]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsRequired))]
        public Enum.FeeCodeScale Scale { get; set; }

        /// <summary>
        /// The pattern takes 1 to 4 integer digits, then optionally '.' or ',' and 1 or 2 decimals,
        /// with no sign: 12.5 matches, while 12.345 and -1 do not. Range then caps the value at
        /// 9999, so 9999.50 matches the pattern yet fails the range check.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.MinimumCost)]
        [RegularExpression(@"^\d{1,4}(?:[.,]\d{1,2})?$", ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsInvalid))]
        [Range(0, 9999, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsOutOfRange))]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        public decimal MinimumCost { get; set; }

        /// <summary>
        /// Same pattern as MinimumCost plus an optional leading minus, with Range widened to
        /// -9999..9999, so -25.5 is accepted.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.Percentage)]
        [RegularExpression(@"^-?\d{1,4}(?:[.,]\d{1,2})?$", ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsInvalid))]
        [Range(-9999, 9999, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsOutOfRange))]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        public decimal Percentage { get; set; }

        /// <summary>
        /// Checked only for being a defined PercentageType member; unlike Scale it has no Required
        /// attribute.
        /// </summary>
        [DataMember]
        [EnumValueExists]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.PercentageType)]
        public Enum.PercentageType PercentageType { get; set; }

        /// <summary>
        /// Signed like Percentage, so -150.75 passes both the pattern and the range check.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.FixedFee)]
        [RegularExpression(@"^-?\d{1,4}(?:[.,]\d{1,2})?$", ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsInvalid))]
        [Range(-9999, 9999, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsOutOfRange))]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        public decimal FixedFee { get; set; }

        /// <summary>
        /// Unsigned like MinimumCost, so any negative value fails the pattern; no attribute
        /// compares it with MaximumFee.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.MinimumFee)]
        [RegularExpression(@"^\d{1,4}(?:[.,]\d{1,2})?$", ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsInvalid))]
        [Range(0, 9999, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsOutOfRange))]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        public decimal MinimumFee { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.MaximumFee)]
        [RegularExpression(@"^\d{1,4}(?:[.,]\d{1,2})?$", ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsInvalid))]
        [Range(0, 9999, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsOutOfRange))]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        public decimal MaximumFee { get; set; }

        /// <summary>
        /// Free text with no length, pattern or required check.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(FeeCodeDataContractRes), Name = FeeCodeDataContractRes.Rounding)]
        public string Rounding { get; set; }
    }
}
