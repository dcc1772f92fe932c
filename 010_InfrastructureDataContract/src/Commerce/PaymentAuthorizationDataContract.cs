using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Pairs the authorization with the payment that follows it. Both use the same contract type,
    /// and either may be null.
    /// </summary>
    [DataContract]
    public class PaymentAuthorizationDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Gets or sets the electronic payment.
        /// </summary>
        /// <value>
        /// The electronic payment.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(PaymentAuthorizationDataContractRes), Name = "Authorization")]
        public ElectronicPaymentDataContract Authorization { get; set; }

        /// <summary>
        /// Gets or sets the receivable payment.
        /// </summary>
        /// <value>
        /// The receivable payment.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(PaymentAuthorizationDataContractRes), Name = "Payment")]
        public ElectronicPaymentDataContract Payment { get; set; }
    }
}
