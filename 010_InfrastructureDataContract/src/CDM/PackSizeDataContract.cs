using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// One format of a pack: how many units of the pack unit it holds at its level (unit,
    /// sub-pack, pack, case...), with its UPC.
    /// </summary>
    [DataContract]
    public class PackSizeDataContract : CdmDataContractBase
    {
        [DataMember]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        public PackSizeLevel Level { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public PackUnitDataContract PackUnit { get; set; }

        [DataMember]
        public string Upc { get; set; }
    }
}
