/*
 * Extends the transaction contract with payment details: type, mode, reference number, payer,
 * optional batch, origin, funding, and the advance and spent flags. The constructor fixes the
 * inherited TransactionType to Payment and sets the payment defaults.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce {
    [DataContract]
    public class PaymentDataContract : TransactionDataContract {
        /// <summary>
        /// These defaults hold only for objects created with new. A serializer that skips
        /// constructors, as DataContractSerializer does, leaves omitted enums at their zero member
        /// and bools false.
        /// </summary>
        public PaymentDataContract() {
            TransactionType = TransactionType.Payment;
            PaymentType = PaymentType.Payment;
            PaymentMode = PaymentMode.Money;
            Origin = Origin.Unknown;
            IsAdvance = false;
        }
        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(PaymentDataContractRes), Name = "PaymentType")]
        public PaymentType PaymentType { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(PaymentDataContractRes), Name = "PaymentMode")]
        public PaymentMode PaymentMode { get; set; }

        /// <summary>
        /// StringLength caps the reference at 50 characters when it is validated, and the message
        /// text comes from ValidationRes.
        /// </summary>
        [Attributes.WebApi]
        [DataMember()]
        [StringLength(50, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(PaymentDataContractRes), Name = "ReferenceNumber")]
        public string ReferenceNumber { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(PaymentDataContractRes), Name = "PayerUniqueId")]
        public Guid PayerUniqueId { get; set; }

        /// <summary>
        /// PaymentBatchUniqueId and Funding are serialized but have no WebApi attribute, unlike the
        /// other members.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(PaymentDataContractRes), Name = "PaymentBatchUniqueId")]
        public Guid? PaymentBatchUniqueId { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(PaymentDataContractRes), Name = "Origin")]
        public Origin Origin { get; set; }

        [DataMember()]
        [Display(ResourceType = typeof(PaymentDataContractRes), Name = "Funding")]
        public FundingDataContract Funding { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(PaymentDataContractRes), Name = "IsAdvance")]
        public bool IsAdvance { get; set; }

        /// <summary>
        /// IsSpent is not set by the constructor, so a new payment starts with it false.
        /// </summary>
        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(PaymentBatchDataContractRes), Name = "IsSpent")]
        public bool IsSpent { get; set; }

    }
}
