/*
 * Groups orders into a batch by listing their unique ids, and re-declares Timestamp so that it
 * carries [WebApi] and [DataMember].
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class OrderBatchDataContract : CommerceDataContractBase
    {
        public OrderBatchDataContract()
        {
            // Starts with an empty list so callers can add order ids to a new batch without
            // checking for null. A duplicate id is not rejected here.
            OrderUniqueIds = new List<Guid>();
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(OrderBatchDataContractRes), Name = "OrderUniqueIds")]
        public List<Guid> OrderUniqueIds { get; set; }

        /// <summary>
        /// Overrides the base Timestamp, like OrderDataContract and OrderStatusDataContract,
        /// which also override the base Timestamp.
        /// </summary>
        [WebApi]
        [DataMember]
        public override DateTime Timestamp { get; set; }
    }
}
