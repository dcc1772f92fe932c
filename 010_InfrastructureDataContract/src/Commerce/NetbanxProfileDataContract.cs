/*
 * Ties a payer to a stored profile at a payment provider, holding the profile identifier and a
 * payment token, each capped at 80 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class NetbanxProfileDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Gets or sets the payer identifier.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(NetbanxProfileDataContractRes), Name = "PayerUniqueId")]
        public Guid PayerUniqueId { get; set; }

        /// <summary>
        /// StringLength allows up to 80 characters, and a null value passes that check, so the
        /// identifier may be absent.
        /// </summary>
        [DataMember]
        [StringLength(80, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(NetbanxProfileDataContractRes), Name = "ProfileId")]
        public String ProfileId { get; set; }

        /// <summary>
        /// Has the same 80-character cap as ProfileId.
        /// </summary>
        [DataMember]
        [StringLength(80, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(NetbanxProfileDataContractRes), Name = "PaymentToken")]
        public String PaymentToken { get; set; }
    }
}
