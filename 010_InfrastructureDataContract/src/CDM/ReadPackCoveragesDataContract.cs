/*
 * Coverage lookup arguments: an optional product Guid, a pack Guid, a date, and an array of
 * third-party Guids that may be null or empty.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadPackCoveragesDataContract
    {
        [DataMember]
        public Guid? ProductUniqueId { get; set; }
        [DataMember]
        public Guid PackUniqueId { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public Guid[] ThirdPartiesUniqueId { get; set; }
    }
}
