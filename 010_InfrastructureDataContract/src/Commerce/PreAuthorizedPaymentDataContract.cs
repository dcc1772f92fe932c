/*
 * Carries a payer id and an amount for a pre-authorized payment, with the same shape as
 * CreditCardPaymentDataContract.
 */
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class PreAuthorizedPaymentDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Unlike in the credit card contract, PayerUniqueId here is not marked IsRequired, so the
        /// serialized form may omit it.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PreAuthorizedPaymentDataContractRes), Name = "PayerUniqueId")]
        public Guid PayerUniqueId { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PreAuthorizedPaymentDataContractRes), Name = "Amount")]
        public decimal Amount { get; set; }
    }
}
