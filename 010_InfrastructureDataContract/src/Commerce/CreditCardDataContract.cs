using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Holds only the last four digits and the expiration of a card, never the full number. The
    /// month and year are two-character strings, so leading zeros such as "07" are kept.
    /// </summary>
    [DataContract]
    public class CreditCardDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Gets or sets the last four digits.
        /// </summary>
        /// <value>
        /// The last four four digits.
        /// </value>
        [DataMember]
        [StringLength(4, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(CreditCardDataContractRes), Name = "LastFourDigits")]
        public string LastFourDigits { get; set; }

        /// <summary>
        /// Gets or sets the expiration month.
        /// </summary>
        /// <value>
        /// The expiration month.
        /// </value>
        [DataMember]
        [StringLength(2, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(CreditCardDataContractRes), Name = "ExpirationMonth")]
        public string ExpirationMonth { get; set; }

        /// <summary>
        /// Gets or sets the expiration year.
        /// </summary>
        /// <value>
        /// The expiration year.
        /// </value>
        [DataMember]
        [StringLength(2, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(CreditCardDataContractRes), Name = "ExpirationYear")]
        public string ExpirationYear { get; set; }

        /// <summary>
        /// Gets or sets the type of the credit card.
        /// </summary>
        /// <value>
        /// The type of the credit card.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(CreditCardDataContractRes), Name = "CreditCardType")]
        public CreditCardTypeDataContract CreditCardType { get; set; }

        /// <summary>
        /// Gets or sets the payer identifier.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(CreditCardDataContractRes), Name = "PayerUniqueId")]
        public Guid PayerUniqueId { get; set; }
    }
}
