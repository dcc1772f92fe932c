/*
 * A serializable contract for a named grid that pairs a pricing line type with a list of fee
 * codes. Its display names and validation messages come from FeeSessionDataContractRes.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Pricing;
using Infrastructure.DataContract.Pricing.Enum;
using Infrastructure.DataContract.Resources.CDM;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class GridDataContract : CdmDataContractBase
    {
        #region Datamembers

        /// <summary>
        /// Name is required, so null or empty is rejected, and it is capped at 50 characters. Only
        /// ASCII letters, digits, characters in the À–ÿ range, spaces and underscores may appear.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(FeeSessionDataContractRes), ErrorMessageResourceName = "NameRequired")]
        [StringLength(50, ErrorMessageResourceType = typeof(FeeSessionDataContractRes), ErrorMessageResourceName = "NameMaximumLength")]
        [Display(ResourceType = typeof(FeeSessionDataContractRes), Name = "Name")]
        [RegularExpression(@"^[a-zA-Z0-9À-ÿ _]*$", ErrorMessageResourceType = typeof(FeeSessionDataContractRes), ErrorMessageResourceName = "NameNotValid")]
        public string Name {  get;  set;}

        /// <summary>
        /// Optional, since a null description passes StringLength and only the 1000-character cap
        /// applies.
        /// </summary>
        [DataMember]
        [StringLength(1000, ErrorMessageResourceType = typeof(FeeSessionDataContractRes), ErrorMessageResourceName = "DescriptionMaximumLength")]
        [Display(ResourceType = typeof(FeeSessionDataContractRes), Name = "Description")]
        public string Description { get; set; }

        [DataMember]
        public PricingLineType LineType { get; set; }

        /// <summary>
        /// No annotation checks this list, so null or empty passes validation.
        /// </summary>
        [DataMember]
        public List<FeeCodeDataContract> FeeCodes { get; set; }

        #endregion
    }
}
