/*
 * Records one electronic payment attempt for a payer: the amount, order reference, raw response,
 * status and any error, plus an optional link to an electronic payment. Each member is serialized
 * as a data member, and DataAnnotations checks the string limits using labels and messages from
 * resource classes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ElectronicPaymentAttemptDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Gets or sets the payer identifier.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ElectronicPaymentAttemptDataContractRes), Name = "PayerUniqueId")]
        public Guid PayerUniqueId { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ElectronicPaymentAttemptDataContractRes), Name = "Amount")]
        public decimal Amount { get; set; }

        /// <summary>
        /// StringLength caps this at 30 characters, but a null value passes that check, so the cap
        /// limits length without making the field required.
        /// </summary>
        [DataMember]
        [StringLength(30, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(ElectronicPaymentAttemptDataContractRes), Name = "OrderId")]
        public string OrderId { get; set; }

        /// <summary>
        /// No length limit is declared, so the full response text can be carried.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ElectronicPaymentAttemptDataContractRes), Name = "Response")]
        public string Response { get; set; }

        [DataMember]
        [StringLength(10, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(ElectronicPaymentAttemptDataContractRes), Name = "Status")]
        public string Status { get; set; }

        /// <summary>
        /// Nullable, so an attempt can be serialized without any error code.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ElectronicPaymentAttemptDataContractRes), Name = "ErrorCode")]
        public int? ErrorCode { get; set; }

        [DataMember]
        [StringLength(255, ErrorMessageResourceName = "Type_MaximumLength", ErrorMessageResourceType = typeof(ValidationRes))]
        [Display(ResourceType = typeof(ElectronicPaymentAttemptDataContractRes), Name = "ErrorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Nullable, so an attempt need not reference an electronic payment.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ElectronicPaymentAttemptDataContractRes), Name = "ElectronicPaymentUniqueId")]
        public Guid? ElectronicPaymentUniqueId { get; set; }
    }
}
