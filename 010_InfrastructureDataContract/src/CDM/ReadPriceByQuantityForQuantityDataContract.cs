/*
 * Serializable request pairing a pack's unique identifier with a 64-bit quantity.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadPriceByQuantityForQuantityDataContract
    {
        [DataMember]
        public Guid PackUniqueId { get; set; }

        
        [DataMember]
        public Int64 Quantity { get; set; }
    }
}
