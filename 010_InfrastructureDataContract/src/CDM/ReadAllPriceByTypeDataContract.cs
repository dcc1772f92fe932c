/*
 * Serializable pair of a pack Guid and a PriceType. Neither member is nullable, so an unset member
 * is sent as its default value.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadAllPriceByTypeDataContract
    {
        [DataMember]
        public Guid PackUniqueId { get; set; }
        [DataMember]
        public PriceType PriceType { get; set; }
    }
}
