/*
 * Describes one line of a rounding grid: two whole numbers, each limited to 0 through 99, and the
 * rounding type applied with them. It does not derive from CdmDataContractBase, so these three
 * members are all it serializes.
 */
using Infrastructure.DataContract.Pricing.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Resources.Validator;
using Infrastructure.DataContract.Validator;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class PricingRoundingGridLineDataContract
    {
        /// <summary>
        /// The pattern allows one or two digits with no sign, and Range repeats the 0..99 bound;
        /// 100 fails both checks, while 7 passes and the N0 format displays it as 7.
        /// </summary>
        [DataMember]
        [RegularExpression(@"^\d{1,2}$", ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsInvalid))]
        [Display(ResourceType = typeof(PricingRoundingGridLineDataContractRes), Name = PricingRoundingGridLineDataContractRes.Cents)]
        [Range(0, 99, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsOutOfRange))]
        [DisplayFormat(DataFormatString = "{0:N0}", ApplyFormatInEditMode = true)]
        public int Cents { get; set; }

        /// <summary>
        /// Validated exactly like Cents: one or two unsigned digits, 0 to 99.
        /// </summary>
        [DataMember]
        [RegularExpression(@"^\d{1,2}$", ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsInvalid))]
        [Display(ResourceType = typeof(PricingRoundingGridLineDataContractRes), Name = PricingRoundingGridLineDataContractRes.RoundingValue)]
        [Range(0, 99, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = nameof(StandardValidationMessage.FieldIsOutOfRange))]
        [DisplayFormat(DataFormatString = "{0:N0}", ApplyFormatInEditMode = true)]
        public int RoundingValue { get; set; }

        /// <summary>
        /// EnumValueExists rejects integers that are not defined PricingRoundingType members.
        /// </summary>
        [DataMember]
        [EnumValueExists]
        [Display(ResourceType = typeof(PricingRoundingGridLineDataContractRes), Name = PricingRoundingGridLineDataContractRes.RoundingType)]
        public PricingRoundingType RoundingType { get; set; }
    }
}
