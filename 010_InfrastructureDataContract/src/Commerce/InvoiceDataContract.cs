/*
 * Represents an invoice as a serializable transaction. The constructor sets the transaction type
 * and a starting shipping state and origin. The properties add tax amounts, a consumer link,
 * account charging and an external reference, each labelled through InvoiceDataContractRes for
 * display and validation messages.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class InvoiceDataContract : TransactionDataContract
    {
        /// <summary>
        /// DataContractSerializer skips constructors, so these three defaults apply only to
        /// invoices created in code. Deserialized invoices rely on the payload for these values.
        /// </summary>
        public InvoiceDataContract()
        {
            TransactionType = TransactionType.Invoice;
            ShippingState = ShippingState.OnSite;
            Origin = Origin.Unknown;
        }

        /// <summary>
        /// IsRequired only checks that the member appears in the serialized data, and zero is
        /// accepted as a value.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(InvoiceDataContractRes), Name = "GST")]
        public decimal GST { get; set; }

        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(InvoiceDataContractRes), Name = "PST")]
        public decimal PST { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(InvoiceDataContractRes), Name = "ShippingState")]
        public ShippingState ShippingState { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(InvoiceDataContractRes), Name = "IsChargedToAccount")]
        public bool IsChargedToAccount { get; set; }

        /// <summary>
        /// Nullable, so an invoice can be serialized without a consumer id.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(InvoiceDataContractRes), Name = "ConsumerUniqueId")]
        public Guid? ConsumerUniqueId { get; set; }

        /// <summary>
        /// Optional, but a supplied value is limited to 50 characters. Null and empty strings pass
        /// this check.
        /// </summary>
        [WebApi]
        [DataMember]
        [StringLength(50,
            ErrorMessageResourceType = typeof(ValidationRes),
            ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(InvoiceDataContractRes), Name = "ReferenceNumber")]
        public string ReferenceNumber { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(InvoiceDataContractRes), Name = "Origin")]
        public Origin Origin { get; set; }
    }
}
