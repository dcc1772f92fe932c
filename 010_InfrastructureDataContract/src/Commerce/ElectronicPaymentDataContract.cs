using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Adds the provider's payment identifier and the service used on top of the base payment
    /// fields.
    /// </summary>
    [DataContract]
    public class ElectronicPaymentDataContract : PaymentDataContract
    {
        /// <summary>
        /// Gets or sets the provider payment identifier.
        /// </summary>
        /// <value>
        /// The provider payment identifier.
        /// </value>
        [DataMember]
        [StringLength(50, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(ElectronicPaymentDataContractRes), Name = "ProviderPaymentId")]
        public String ProviderPaymentId { get; set; }

        /// <summary>
        /// Gets or sets the electronic payment service.
        /// </summary>
        /// <value>
        /// The electronic payment service.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(ElectronicPaymentDataContractRes), Name = "ElectronicPaymentService")]
        public ElectronicPaymentService ElectronicPaymentService { get; set; }
    }
}
