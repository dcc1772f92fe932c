/*
 * Records one status entry of an order: its type, when it applied through the overridden
 * Timestamp, and the owning order's id.
 */
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class OrderStatusDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Type is the only member marked IsRequired. OrderUniqueId, below, has no [WebApi]
        /// attribute.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(OrderStatusDataContractRes), Name = "Type")]
        public OrderStatusType Type { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderStatusDataContractRes), Name = "Timestamp")]
        public override DateTime Timestamp { get; set; }

        [DataMember]
        public Guid OrderUniqueId { get; set; }
    }
}
