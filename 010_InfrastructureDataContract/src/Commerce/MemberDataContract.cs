using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Member information.
    /// </summary>
    [DataContract]
    [KeyLess]
    public class MemberDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Gets or sets the association unique id.
        /// </summary>
        /// <value>The association unique name.</value>
        [DataMember(IsRequired = true)]
        [WebApi]
        [Required(ErrorMessageResourceName = "Required", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(MemberDataContractRes), Name = "AssociationUniqueId")]
        public Guid AssociationUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the member unique id.
        /// </summary>
        /// <value>The member unique name.</value>
        [DataMember(IsRequired = true)]
        [WebApi]
        [Required(ErrorMessageResourceName = "Required", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(MemberDataContractRes), Name = "MemberUniqueId")]
        public Guid MemberUniqueId { get; set; }
    }
}
