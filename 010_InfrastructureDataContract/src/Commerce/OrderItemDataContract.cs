/*
 * Describes one line of an order and tracks it through five decimal quantities: ordered, invoiced,
 * confirmed, verified and back-ordered. It also has optional Sku and Upc codes. No rule here ties
 * the quantities to each other, and each is set independently.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [KeyLess]
    [DataContract]
    public class OrderItemDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Points back to the owning OrderDataContract. It is a [DataMember] but has no [WebApi],
        /// unlike every other property in this class.
        /// </summary>
        [DataMember]
        public Guid OrderUniqueId { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderItemDataContractRes), Name = "OrderedQuantity")]
        public decimal OrderedQuantity { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderItemDataContractRes), Name = "InvoicedQuantity")]
        public decimal InvoicedQuantity { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderItemDataContractRes), Name = "ConfirmedQuantity")]
        public decimal ConfirmedQuantity { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderItemDataContractRes), Name = "VerifiedQuantity")]
        public decimal VerifiedQuantity { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderItemDataContractRes), Name = "BackOrderedQuantity")]
        public decimal BackOrderedQuantity { get; set; }

        /// <summary>
        /// IsRequired = false is the serializer default, so Sku and Upc may both be absent from the
        /// serialized form.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(OrderItemDataContractRes), Name = "Sku")]
        public string Sku { get; set; }

        [WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(OrderItemDataContractRes), Name = "Upc")]
        public string Upc { get; set; }
    }
}
