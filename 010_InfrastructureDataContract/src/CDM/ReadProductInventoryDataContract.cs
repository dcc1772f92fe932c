/*
 * Pairs a pack unique id with a decimal quantity and an inventory source. All three are value
 * types, so none of them can be null.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.Enum;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadProductInventoryDataContract
    {
        [DataMember]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public InventorySource InventorySource { get; set; }
    }
}
