using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Type and Number are required both on the wire (IsRequired) and by validation. Their limits
    /// are 30 and 25 characters, and the length messages come from PhoneDataContractRes.
    /// </summary>
    [DataContract]
    public class PhoneDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [DataMember(IsRequired = true)]
        [WebApi]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [StringLength(30, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(PhoneDataContractRes))]
        [Display(ResourceType = typeof(PhoneDataContractRes), Name = "Type")]
        public String Type { get; set; }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        [DataMember(IsRequired = true)]
        [WebApi]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [StringLength(25, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(PhoneDataContractRes))]
        [Display(ResourceType = typeof(PhoneDataContractRes), Name = "Number")]
        public String Number { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is default.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is default; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(PhoneDataContractRes), Name = "IsDefault")]
        public Boolean IsDefault { get; set; }
    }
}
