/*
 * Request that filters UPCs by pack and pack-size unique ids, with an IncludeInactive flag. Either
 * array may arrive null.
 */
namespace Infrastructure.DataContract.CDM
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadUpcByCriteriaDataContract
    {
        [DataMember]
        public Guid[] PackUniqueIds { get; set; }

        [DataMember]
        public Guid[] PackSizeUniqueIds { get; set; }

        [DataMember]
        public bool IncludeInactive { get; set; }
    }
}
