/*
 * Describes an order: its optional supplier and batch, product class, refrigeration flag, item
 * rows and status history. Items and Statuses hold OrderItemDataContract and
 * OrderStatusDataContract objects, and each of those points back through its own OrderUniqueId.
 * Timestamp is overridden so that it is marked [WebApi] and [DataMember] here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class OrderDataContract : CommerceDataContractBase
    {
        public OrderDataContract()
        {
            // Both lists start empty so a newly built order can take items and statuses without a
            // null check.
            Items = new List<OrderItemDataContract>();
            Statuses = new List<OrderStatusDataContract>();
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderDataContractRes), Name = "SupplierUniqueId")]
        public Guid? SupplierUniqueId { get; set; }

        /// <summary>
        /// Nullable, like SupplierUniqueId, so an order need not belong to a batch. The batch side
        /// lists its orders separately in OrderBatchDataContract.OrderUniqueIds.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderDataContractRes), Name = "OrderBatchUniqueId")]
        public Guid? OrderBatchUniqueId { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderDataContractRes), Name = "Class")]
        public ProductClass Class { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderDataContractRes), Name = "Refrigerated")]
        public bool Refrigerated { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderDataContractRes), Name = "Items")]
        public List<OrderItemDataContract> Items { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderDataContractRes), Name = "Statuses")]
        public List<OrderStatusDataContract> Statuses { get; set; }

        [WebApi]
        [DataMember]
        public override DateTime Timestamp { get; set; }
    }
}
