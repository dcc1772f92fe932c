/*
 * Serializable pair of a third-party Guid and a pack Guid. Both are value types, so unset ones
 * arrive as Guid.Empty.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadPackThirdPartyCoverageDataContract
    {
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }
        [DataMember]
        public Guid PackUniqueId { get; set; }
    }
}
