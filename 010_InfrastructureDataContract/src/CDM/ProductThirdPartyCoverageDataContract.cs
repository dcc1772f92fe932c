/*
 * Links a product to a third party's coverage over the date range inherited from its base, with a
 * PIN, covered packs, a discount and a pricing policy, whose values are checked by the
 * DataAnnotations attributes placed on each property.
 */
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [DataContractAttribute]
    public class ProductThirdPartyCoverageDataContract : DateRangeBaseDataContract
    {
        [DataMember]
        [NonEmptyGuid]
        [Display(ResourceType = typeof(ProductThirdPartyCoverageDataContractRes), Name = "ProductUniqueId")]
        [RecordMeaningful]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        [Required]
        [Display(ResourceType = typeof(ProductThirdPartyCoverageDataContractRes), Name = "ThirdParty")]
        public ThirdPartyDataContract ThirdParty { get; set; }

        /// <summary>
        /// Must be exactly eight digits: "12345678" passes while "1234567" or "1234567a" fails; the
        /// regular expression attribute treats null or empty as valid, so the PIN is optional.
        /// </summary>
        [DataMember]
        [Display(ResourceType=typeof(ProductThirdPartyCoverageDataContractRes), Name = "PIN")]
        [StandardImportField]
        [RegularExpression("^\\d{8}$", ErrorMessageResourceType = typeof(ProductThirdPartyCoverageDataContractRes), ErrorMessageResourceName = "PinFormat")]
        public string Pin { get; set; }

        [DataMember]
        public PackThirdPartyCoverageDataContract[] CoveredPacks { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductThirdPartyCoverageDataContractRes), Name = "AllPackCovered")]
        [StandardImportField(Aliases = new[] { "AllPackCovered" })]
        public bool IsAllPackCovered { get; set; }

        /// <summary>
        /// The decimal is turned into a string with the current culture before matching: an
        /// optional sign, digits, and at most two decimals after a dot or comma, so 12.5 passes and
        /// 12.345 fails; the range then bounds it to -1000 through 1000 inclusive.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductThirdPartyCoverageDataContractRes), Name = "DiscountPercentage")]
        [StandardImportField]
        [RegularExpression("^[+-]?\\d+(?:[.,]\\d{1,2})?$", ErrorMessageResourceType = typeof(ProductThirdPartyCoverageDataContractRes), ErrorMessageResourceName = "DiscountPercentageInvalid")]
        [Range(-1000d, 1000d, ErrorMessageResourceType = typeof(ProductThirdPartyCoverageDataContractRes), ErrorMessageResourceName = "MinMaxDiscountPercentageOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = false)]
        public decimal? DiscountPercentage { get; set; }

        [DataMember]
        [StandardImportField(Aliases = new[] { "PricingPolicy" }, AttributeNameForValue = new[] { "UniqueId" })]
        [Display(ResourceType = typeof(ProductThirdPartyCoverageDataContractRes), Name = "PricingPolicy")]
        public Guid? PricingPolicyUniqueId { get; set; }

        /// <summary>
        /// Neither this nor the next property is a DataMember, so the serializer leaves both out.
        /// </summary>
        [Display(ResourceType = typeof(ProductThirdPartyCoverageDataContractRes), Name = "PricingPolicy")]
        public StringDataContract PricingPolicyPriceCodeAndDescription { get; set; }

        public string PricingPolicyPriceCode { get; set; }
    }
}
