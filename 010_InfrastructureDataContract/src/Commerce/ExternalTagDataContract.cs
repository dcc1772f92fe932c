/*
 * Carries a required tag made of a category, a key and a value, and checks it in two stages.
 * First, the serializer needs each member to be present in the payload. Then data-annotation
 * validation rejects null or blank text and a category or key that is too long. Display names and
 * error messages come from resource classes, not literals.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ExternalTagDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// StringLength(255) allows up to 255 characters, so a 256-character category fails. An
        /// empty one is already stopped by Required, which by default also rejects whitespace-only
        /// text.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [StringLength(255, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(ExternalTagDataContractRes), Name = "Category")]
        public string Category { get; set; }

        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [StringLength(255, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(ExternalTagDataContractRes), Name = "Key")]
        public string Key { get; set; }

        /// <summary>
        /// Unlike Category and Key, Value has no StringLength, so only null or blank text is
        /// rejected.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(ExternalTagDataContractRes), Name = "Value")]
        public string Value { get; set; }
    }
}
