/*
 * Request data for a credit card payment, adding which payer pays and how much on top of
 * CommerceDataContractBase.
 */
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class CreditCardPaymentDataContract : CommerceDataContractBase
    {
        [WebApi]
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(CreditCardPaymentDataContractRes), Name = "PayerUniqueId")]
        public Guid PayerUniqueId { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(CreditCardPaymentDataContractRes), Name = "Amount")]
        public decimal Amount { get; set; }
    }
}
