/*
 * Groups a pack with its pack size records at four levels (unit, sub-pack, pack and case) in one
 * DataContract message, with each level as a separate member.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM.Meta
{
    [DataContract]
    public class PackMetaDataContract : DataContractBase
    {
        [DataMember]
        public PackDataContract Pack { get; set; }

        [DataMember]
        public PackSizeDataContract UnitPackSize { get; set; }

        [DataMember]
        public PackSizeDataContract SubPackPackSize { get; set; }

        [DataMember]
        public PackSizeDataContract PackPackSize { get; set; }

        [DataMember]
        public PackSizeDataContract CasePackSize { get; set; }
    }
}
