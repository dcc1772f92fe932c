/*
 * Requests a change to a pack's inventory: the operation to apply, and a quantity with the
 * pack-size level and quantity it is expressed in. It also carries the inventory source, optional
 * Rx and Tx numbers, a comment, and a flag that forces the inventory active. Unlike
 * InventoryDataContract, it has no validation attributes.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class UpdateInventoryDataContract
    {
        [DataMember]
        public Guid PackUniqueId { get; set; }
        [DataMember]
        public CdmInventoryOperationSupportedDataContract Operation { get; set; }
        [DataMember]
        public decimal Quantity { get; set; }
        [DataMember]
        public PackSizeLevel PackSizeLevel { get; set; }
        [DataMember]
        public decimal PackSizeQuantity { get; set; }
        [DataMember]
        public InventorySource Source { get; set; }

        [DataMember]
        public long? RxNumber { get; set; }

        [DataMember]
        public long? TxNumber { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public bool ForceActivateInventory { get; set; }
    }
}
